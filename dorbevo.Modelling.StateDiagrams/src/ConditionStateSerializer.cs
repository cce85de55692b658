using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Forms;
using dorbevo.Modelling.StateDiagrams;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using System.Xml;

namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// This is a serializer for DomainClass 'ConditionState'.
	/// <remarks>
	/// The serializer is responsible for reading elements from
	/// XML format and constructing the corresponding in-memory model.
	/// </remarks>
	/// </summary>
	public class ConditionStateSerializer : FlowElementSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		public ConditionStateSerializer() : base()
		{
		}

		/// <summary>
		/// The name of the tag of the XML element for this domain class in an XML stream.
		/// </summary>
		public override String XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "conditionState";
			}
		}

		/// <summary>
		/// The name of the tag of the XML element for the Moniker for this domain class in an XML stream.
		/// </summary>
		public override String MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "conditionStateMoniker";
			}
		}

		/// <summary>
		/// The name of the attribute of the Moniker XML element for this domain class.
		/// </summary>
		public override String MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return "name";
			}
		}

		/// <summary>
		/// Deserializes an ModelElement element from XML format.
		/// This method is only called when the ModelElement is loaded as a local resource in a Partition.
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			// read properties from attributes
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);

			// read role instances which are defined as nested elements
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				// Only entered for a non-empty element, since an empty element has no child to
				// move to.
				SerializationUtilities.SkipToFirstChild(reader);

				// read any nested elements, they might represent relationships or role instances
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					this.ReadElements(serializationContext, element, reader);

					// ReadElements returns on the first child it does not recognise; without
					// logging and skipping that child here, the loop would see the same element
					// forever.
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						// The unknown child is reported and skipped rather than failing the whole
						// read, so files with extra elements still load.
						StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader); // XmlElementIgnored
						SerializationUtilities.Skip(reader);
					}
				}		
			}

			// Runs even after a failure or an empty element, so the reader always leaves this
			// element positioned past its end tag, as the caller expects.
			SerializationUtilities.Skip(reader);

		}

		/// <summary>
		/// Create an ModelElement instance from Xml. Return null if element cannot be understood in this context.
		/// This method is only called when the element is loaded as a local resource in a Partition.
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (partition == null)
			{
				throw new ArgumentNullException("partition");
			}

			ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;

				// An exact tag match creates this class; any other tag may still name a concrete
				// derived class, which is looked up below.
				if (string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = this.CreateInstance(serializationContext, reader, partition);	// create an instance of the DomainClass
				}
				else
				{
					// The lookup table is built once, on first need, and then reused for every
					// later element this serializer reads.
					if (derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					
					DomainClassInfo domainClass = null;
					// A tag that matches neither this class nor a derived class leaves the result
					// null, which tells the caller the element is not understood here.
					if (derivedClasses.TryGetValue(localName, out domainClass) && domainClass != null)
					{
						// construct an instance of the derived DomainClass
						ConditionStateSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id) as ConditionStateSerializer;
						// The derived class's own serializer creates the instance, so the derived
						// type is constructed rather than this base type.
						element = serializer.CreateInstance(serializationContext, reader, partition);

					}
				}
			}

			return element;
		}
		
		/// <summary>
		/// Creates an instance of the domain class this serializer is responsible for serializing.
		/// Note that this method does nothing with the reader, it purely returns an instance. The reader is
		/// only passed in for situations in which you wish to 'recycle' instances versus creating new instances.
		/// Note also that this method is in charge of placing the instance in the partition.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new ConditionState(partition);
		}

		/// <summary>
		/// Constructs the lookup table of derived classes.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext,
			DomainDataDirectory domainDataDirectory)
		{
			// Get all possible derivations from this DomainClass.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ConditionState.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo dci in allDescendants)
				{
					// Go through the list of derived classes and find all classes that are not abstract, because 
					// abstract classes cannot be instantiated. The xmlTagName for each (concrete) derived class will 
					// be used to create a lookup table that matches a local element name with the DomainClass type.
					Type type = dci.ImplementationClass;
					// Abstract classes are left out because they cannot be instantiated; their
					// tags therefore never resolve to an instance.
					if (!type.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(dci.Id);
						if (serializer != null)
						{
							string xmlTagName = serializer.XmlTagName;
							// Serializers without a tag name cannot be matched from XML and are
							// not entered.
							if (!String.IsNullOrEmpty(xmlTagName))
							{
								// Add throws on a duplicate key, so two concrete derived classes
								// sharing one XML tag name make the table fail to build.
								derivedClasses.Add(xmlTagName, dci);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Construct a Moniker that matches an Xml element. Return null if element cannot be understood in this context.
		/// </summary>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader,
			ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (sourceRolePlayer == null)
			{
				throw new ArgumentNullException("sourceRolePlayer");
			}
			if (partition == null)
			{
				throw new ArgumentNullException("partition");
			}

			Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;

				if (string.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);	// create a moniker for the DomainClass
				}
				else
				{
					if (derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					
					DomainClassInfo domainClass = null;
					// An unmatched moniker tag yields null, so the reference is treated as not
					// understood rather than as an error.
					if (derivedClassMonikers.TryGetValue(localName, out domainClass) && domainClass != null)
					{
						// construct a moniker for the derived DomainClass
						ConditionStateSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id) as ConditionStateSerializer;
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return moniker;
		}

		/// <summary>
		/// Create a Moniker instance from Xml. Return null if element cannot be understood in this context.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader,
			ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string name = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));

			// A moniker with no name cannot be resolved later, so it is reported and null is
			// returned instead of creating an empty reference.
			if( String.IsNullOrEmpty(name) )
			{
				StateDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName); // MissingMoniker
				return null;
			}

			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			// The relationship's serializer turns the name into a moniker, so how the name is
			// resolved depends on the relationship being read.
			Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, ConditionState.DomainClassId, name, partition.Store);

			// Set location if supported
			moniker.Location = serializationContext.Location;

			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			// Line information is only available from readers implementing IXmlLineInfo; otherwise
			// the position is left unset.
			if (null != lineInfo)
			{
				moniker.Line = lineInfo.LineNumber;
				moniker.Column = lineInfo.LinePosition;
			}

			return moniker;
		}

		/// <summary>
		/// Constructs the lookup table of classes.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext,
			DomainDataDirectory domainDataDirectory)
		{
			// Get all possible derivations from this DomainClass.
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ConditionState.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo dci in allDescendants)
				{
					// Go through the list of derived classes, abstract ones included. The monikerTagName for each
					// derived class will be used to create a lookup table that matches a local element name with the DomainClass type.
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(dci.Id);
					if (serializer != null)
					{
						string monikerTagName = serializer.MonikerTagName;
						if (!String.IsNullOrEmpty(monikerTagName))
						{
							// Abstract classes are included here, unlike the instance table,
							// because a reference may be written with the moniker tag of any
							// class; a duplicate tag name also throws here.
							derivedClassMonikers.Add(monikerTagName, dci);
						}
					}
				}
			}
		}

		public override void WriteMoniker(
			SerializationContext serializationContext,
			ModelElement element,
			XmlWriter writer,
			ModelElement sourceRolePlayer,
			DomainRelationshipXmlSerializer relSerializer)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}
			if (sourceRolePlayer == null)
			{
				throw new ArgumentNullException("sourceRolePlayer");
			}
			if (relSerializer == null)
			{
				throw new ArgumentNullException("relSerializer");
			}

			// serialize a reference to the target element
			string monikerString = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, monikerString);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Serializes an ModelElement element to XML format.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}

			// Write element start tag.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				// The schema namespace is only written when root settings supply one; nested
				// elements are written without it.
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}

			// write version information in root element
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}

			// Serialize properties to XML attributes.
			this.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Nested elements are skipped once attribute writing has failed, but the end tag below
			// is still written so the XML stays well formed.
			if (!serializationContext.Result.Failed)
			{
				// Serialize properties, roles and elements in subordinate tags.
				this.WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}

		/// <summary>
		/// Constructs a qualified name (a path) for the ModelElement element
		/// by querying the ModelElement for its parent and constructing the path
		/// recursively.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			ConditionState state = element as ConditionState;
			string name = state.Name;
			string qualifiedNameForParent = null;

			// The element might already be "deleted", we therefore only use the role
			// player from the opposite end of the parent relationship.
			ModelElement parent = state.StateGraph;
			if (parent != null)
			{

				DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parent.GetDomainClass().Id);
				qualifiedNameForParent = parentSerializer.CalculateQualifiedName(directory, parent);
			}

			// Examples with name "A": no parent qualified name gives "/A"; a fully qualified
			// parent "/G" gives "/G/A"; an unqualified parent "G" gives "/G/A".
			if (String.IsNullOrEmpty(qualifiedNameForParent))
			{
				return String.Format(CultureInfo.CurrentCulture, "/{0}", name);
			}
			else if(SimpleMonikerResolver.IsFullyQualified(qualifiedNameForParent))
			{
				return String.Format(CultureInfo.CurrentCulture, "{0}/{1}", qualifiedNameForParent, name);
			}
			else
			{
				return String.Format(CultureInfo.CurrentCulture, "/{0}/{1}", qualifiedNameForParent, name);
			}
		}

		/// <summary>
		/// Returns the id to be put into Moniker.Version. The qualifier is taken from the parent
		/// element's serializer; without a parent no version checking is done.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			// Delegate to the parent
			ConditionState condition = element as ConditionState;
			ModelElement parent = condition.StateGraph;
			if (parent != null)
			{
				DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parent.GetDomainClass().Id);
				return parentSerializer.GetMonikerQualifier(directory, parent);
			}

			// No version checking is performed
			return string.Empty;
		}

	}
}
