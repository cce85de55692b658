using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.ActivityDiagram
{
	#region FlowConnectorSerializer

	/// <summary>
	/// Serializer for FlowConnector.
	/// </summary>
	public class FlowConnectorSerializer : BinaryLinkShapeSerializer
	{
		/// <summary>
		/// Built on first use by ConstructDerivedClassesLookupTable and kept for the life of this
		/// serializer, so descendant classes registered after the first lookup are never picked up.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Built on first use by ConstructDerivedClassMonikersLookupTable and kept for the life of
		/// this serializer. It stays empty while every serializer in the hierarchy returns an empty
		/// MonikerTagName.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
	
		#region Constructor

		/// <summary>
		/// Default constructor
		/// </summary>
		public FlowConnectorSerializer()
		{
		}
		
		#endregion

		#region Properties

		/// <summary>
		/// Gets the XML tag name for this element to be serialized.
		/// </summary>
		/// <value>The ,XmlTagName. where this object will be serialized.</value>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "flowConnector"; }
		}
		
		/// <summary>
		/// Gets the XML tag name for the Moniker associated with this element.
		/// </summary>
		/// <value>The , MonikerTagName. where the moniker element will
		/// be serialized.</value>
		public override string MonikerTagName
		{
			// An empty moniker tag means connectors are never written as monikers;
			// TryCreateMonikerInstance compares the element name against this empty string.
			[DebuggerStepThrough]
			get { return string.Empty; }
		}
		
		/// <summary>
		/// Gets the name for the Moniker attribute if this element supports
		/// monikers. If monikers are not supported, returns an empty string.
		/// </summary>
		/// <value>The name of the Moniker attribute used / to identify the
		/// element: ,MonikerAttributeName.</value>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}
		#endregion

		#region Methods

		#region Read methods

		/// <summary>
		/// This method will be called once for each serializer to enable restricted
		/// downcasting of the reader object.
		/// </summary>
		/// <param name="serializationContext">The serialization data associated with this serialization operation.</param>
		/// <param name="element">The existing element to load the serialized data into</param>
		/// <param name="reader">The reader object containing the serialized data.</param>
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

			// Attributes are read first, while the reader still sits on the start tag, because
			// SkipToFirstChild moves it past them.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			
			// A self-closing element has no children, so child reading is skipped and only the
			// final Skip runs.
			if (!serializationContext.Result.Failed &&
				!reader.IsEmptyElement)
			{
				// Read Properties and Elements
				SerializationUtilities.SkipToFirstChild(reader);
				// The loop stops at the parent's end tag, at end of file, or as soon as any step
				// records a failure in the serialization result.
				while (!serializationContext.Result.Failed &&
					!reader.EOF &&
					(reader.NodeType == XmlNodeType.Element))
				{
					base.ReadElements(serializationContext, element, reader);
					
					// Anything left on an element after the base class has had its turn is not
					// recognised. It is reported and skipped so the loop keeps going instead of
					// stalling on the same node.
					if (!serializationContext.Result.Failed &&
						!reader.EOF &&
						(reader.NodeType == XmlNodeType.Element))
					{
						ActivitySerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}

			// This leaves the reader past this connector's end tag, whether or not the children
			// were read, so the caller resumes on the next sibling.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Attempt to ensure an element instance exists using information contained in a serialized subtree rooted at the
		/// specified XmlReader reader at the current serialization point.
		/// </summary>
		/// <param name="serializationContext">Serialization information.</param>
		/// <param name="reader">Serialized data.</param>
		/// <param name="partition">The partition in which the element should be created.</param>
		/// <returns>Element instance referenced by the specified in-memory xid.</returns>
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

			// Null is the answer when the current node is not a connector tag this hierarchy
			// knows. The caller can then offer the node to another serializer.
			ModelElement element = null;
			if (!serializationContext.Result.Failed && 
				!reader.EOF && 
				(reader.NodeType == XmlNodeType.Element))
			{
				string elementName = reader.LocalName;
				// Tag matching is culture-sensitive and case-sensitive, so "FlowConnector" does
				// not match "flowConnector".
				if (String.Compare(elementName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built lazily because it needs the partition's domain data
					// directory, which is only available here.
					if (derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					
					DomainClassInfo derivedClass = null;
					if (derivedClasses.TryGetValue(elementName, out derivedClass) &&
						derivedClass != null)
					{
						// The found serializer is assumed to derive from FlowConnectorSerializer.
						// If it does not, the cast gives null and the next line throws.
						FlowConnectorSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as FlowConnectorSerializer;
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return element;
		}
		
		/// <summary>
		/// Create a new instance of the model element.
		/// </summary>
		/// <param name="serializationContext">Serialization information.</param>
		/// <param name="reader">Serialized data.</param>
		/// <param name="partition">The partition in which the element should be created.</param>
		/// <returns>Model element instance.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// A bare connector with no property values is created. Read fills in its properties
			// afterwards.
			return new FlowConnector(partition, new PropertyAssignment[]{});
		}
		
		/// <summary>
		/// Maps the XML tag of each concrete descendant of FlowConnector to its domain class.
		/// Abstract classes, classes without a registered serializer and classes with an empty tag
		/// are left out. Two descendants sharing a tag make Add throw.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// AllDescendants does not include FlowConnector itself, so its own tag is only matched
			// directly in TryCreateInstance.
			DomainClassInfo baseClassInfo = domainDataDirectory.GetDomainClass(FlowConnector.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> descendants = baseClassInfo.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo domainClass in descendants)
				{
					Type implClass = domainClass.ImplementationClass;
					if (!implClass.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id); 
						if (serializer != null)
						{
							string xmlTagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								derivedClasses.Add(xmlTagName, domainClass);
							}
						}
					}
				}
			}
		}

		#endregion
		#region Moniker Methods

		/// <summary>
		/// Attempt to ensure a moniker instance exists using information contained in a serialized subtree rooted
		/// at the specified XmlReader at the current serialization point.
		/// </summary>
		/// <param name="serializationContext">Serialization information.</param>
		/// <param name="reader">Serialized data.</param>
		/// <param name="sourceRolePlayer">Source rolePlayer in which the serialized subtree appears.</param>
		/// <param name="relDomainClassId">Relationship GUID in which the role player appears.</param>
		/// <param name="partition">Partition into which monikers are being resolved.</param>
		/// <returns>Moniker element instance referenced by the serialized subtree information.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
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
			if (!serializationContext.Result.Failed && 
				!reader.EOF && 
				(reader.NodeType == XmlNodeType.Element))
			{
				string elementName = reader.LocalName;
				// With an empty MonikerTagName, this only matches an element with an empty local
				// name, so lookups normally fall through to the derived-class table.
				if (String.Compare(elementName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					
					DomainClassInfo derivedClass = null;
					if (derivedClassMonikers.TryGetValue(elementName, out derivedClass) &&
						derivedClass != null)
					{
						FlowConnectorSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as FlowConnectorSerializer;
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return moniker;
		}
		
		/// <summary>
		/// Create a new instance of the model element moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization information.</param>
		/// <param name="reader">Serialized data.</param>
		/// <param name="sourceRolePlayer">Source rolePlayer in which the serialized subtree appears.</param>
		/// <param name="relDomainClassId">Relationship GUID in which the role player appears.</param>
		/// <param name="partition">Partition into which monikers are being resolved.</param>
		/// <returns>Model element moniker instance.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Connectors cannot be referenced by moniker. Every path that reaches here ends in
			// this exception.
			throw new NotSupportedException();
		}
		
		/// <summary>
		/// Unlike the element table, abstract descendants are not filtered out here. Only a
		/// non-empty MonikerTagName decides whether a class is added, and a duplicate tag makes Add
		/// throw.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo baseClassInfo = domainDataDirectory.GetDomainClass(FlowConnector.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> descendants = baseClassInfo.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo domainClass in descendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id); 
					if (serializer != null)
					{
						string monikerTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							derivedClassMonikers.Add(monikerTagName, domainClass);
						}
					}
				}
			}
		}

		#endregion
		#region Write methods

		/// <summary>
		/// Called to serialize instance as a Moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization related data.</param>
		/// <param name="element">Element to serialize as a moniker.</param>
		/// <param name="writer">The XMLWriter to write to.</param>
		/// <param name="sourceRolePlayer">The player whose rolePlayed element moniker is being written.</param>
		/// <param name="relSerializer">The xml relationship serializer requesting serialization
		/// of its RolePlayer players as elements. This is typically either 'this' or a serializer
		/// derived from this serializer. Derived DomainClass-specific implementations should perform
		/// implementation-specific serialization and then call out to 'relSerializer'.
		/// This is effectively a controlled polymorphic call back up into the key player's
		/// shape serializer.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{				
			// Nothing is written. The failure is recorded in the serialization context instead.
			ActivitySerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "FlowConnector");
		}
		
		/// <summary>
		/// Serialize an instance of FlowConnector.
		/// </summary>
		/// <param name="serializationContext">Serialization data.</param>
		/// <param name="element">Element to serialize.</param>
		/// <param name="writer">Serialized data.</param>
		/// <param name="rootElementSettings">Root element settings.</param>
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

			// The namespace is used only when root settings supply a non-empty one; otherwise the
			// element is written with no namespace.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}
			
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}

			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Child elements are written only while no failure has been recorded. The end tag is
			// still written, so the XML stays well formed.
			if (!serializationContext.Result.Failed)
			{
				base.WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}
		
		#endregion
		#region Reference and Monikerization Qualification support

		/// <summary>
		/// Calculate the qualified name for the specified element.
		/// The default implementation of this only looks at the first domain
		/// property tagged as an IsElementName. If no properties are
		/// so tagged no qualified name will be generated. An empty string
		/// should be returned in this case.
		/// </summary>
		/// <param name="directory">The XML serializer directory</param>
		/// <param name="element">The element being serialized.</param>
		/// <returns>Qualified name for the element instance (separate with '/' characters)</returns>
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

			// If element is not a FlowConnector, instance is null and the embedding lookup
			// receives null.
			FlowConnector instance = element as FlowConnector;
			ModelElement container = DomainClassInfo.FindEmbeddingElement(instance);
			// A connector has no name of its own, so it takes its qualified name from the element
			// that embeds it. A connector with no embedding element gets an empty string.
			if (container != null)
			{
				DomainClassXmlSerializer containerSerializer = directory.GetSerializer(container.GetDomainClass().Id);
				return containerSerializer.CalculateQualifiedName(directory, container);
			}
			return string.Empty;		
		}

		/// <summary>
		/// Monikerized external role players are contained by either the diagram or by
		/// the key role player. All other monikerized role players should be qualified.
		/// </summary>
		/// <param name="directory">The XML serializer directory</param>
		/// <param name="element">The element being serialized.</param>
		/// <returns>Moniker QualificationString for the element instance.</returns>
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

			FlowConnector instance = element as FlowConnector;
			ModelElement container = DomainClassInfo.FindEmbeddingElement(instance);
			if (container != null)
			{
				DomainClassXmlSerializer containerSerializer = directory.GetSerializer(container.GetDomainClass().Id);
				// The qualifier is handed up to the embedding element's serializer, so it follows
				// the container's scheme.
				return containerSerializer.GetMonikerQualifier(directory, container);
			}
			return string.Empty;		
		}
		#endregion
		#endregion
	}
	#endregion
}
