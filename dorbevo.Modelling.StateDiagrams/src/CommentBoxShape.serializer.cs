using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using dorbevo.Modelling.StateDiagrams;


namespace dorbevo.Modelling.StateDiagrams
{
	#region CommentBoxShapeSerializerBase

	/// <summary>
	/// Serializer class for CommentBoxShape.
	/// </summary>
	public abstract class CommentBoxShapeSerializerBase : AbstractGeometryShapeSerializer
	{
		/// <summary>
		/// Built lazily on the first TryCreateInstance call whose tag is not this serializer's own
		/// tag. It maps the XML tag of each non-abstract descendant of CommentBoxShape to that
		/// descendant's domain class.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses = null;
		/// <summary>
		/// Built lazily on the first TryCreateInstance call for a moniker tag that is not this
		/// serializer's own. Unlike derivedClasses, this table does not skip abstract descendants.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers = null;

		protected CommentBoxShapeSerializerBase()
			: base()
		{
		}

		#region Serialization methods

		#region IDomainClassXmlSerializer props
		/// <summary>
		/// Get the XML tag name.
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Write emits this tag, and TryCreateInstance compares against it. Changing it
				// means files saved under the old tag are no longer recognised as comment boxes.
				return "commentBoxShape";
			}
		}
		/// <summary>
		/// Get the Moniker tag name.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// TryCreateMonikerInstance compares against this tag, and WriteMoniker emits it.
				return "commentBoxShapeMoniker";
			}
		}
		/// <summary>
		/// Get the Moniker attribute name.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// CreateInstance and Write use the literal "Id" rather than this property, so all
				// three must keep the same name.
				return "Id";
			}
		}
		#endregion

		#region Deserialization methods

		/// <summary>
		/// This base class method will read the XML representation from
		/// reader and update the state of a CommentBoxShape instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element"> An uninitialized CommentBoxShape instance to be populated
		/// from the XML data.</param>
		/// <param name="reader">XmlReader that supplies XML data.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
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

			// Read properties that are serialized as XML attributes.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// An empty element has no children to read. Only the closing Skip below runs for it.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				// The loop stops at this element's end tag, at end of input, or once the context
				// records a failure.
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					// Reading nested elements that correspond to properties serialized as XML elements
					// and nested elements that corresponds to various roles
					base.ReadElements(serializationContext, element, reader);

					// This serializer expects nothing else than EndElement after successfuly reading elements.
					if (!serializationContext.Result.Failed &&
						!reader.EOF &&
						reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						// After ReportIng the unexpected element, it is skipped so the loop moves
						// forward instead of seeing the same node again.
						StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}

			// This moves the reader past this element's end, so the caller's next read starts at
			// the following sibling.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// The directory calls this virtual function to create element instance based 
		/// on the XML tag read from the stream. The specified partition is the default partition.
		/// This base implementation calls CreateInstance() if reader points to this serializer's 
		/// XmlTagName.  If derived classes were specified for this serializer, it will try to find 
		/// the appropriate serializer for the tag and call the CreateInstance() on it. derived classes is initialized
		/// first time this function is called.
		/// </summary>
		/// <param name="serializationContext"> Serialization context.</param>
		/// <param name="reader">Xml reader to read in new state data that will be used to 
		/// discern the correct derived type of the element to return.</param>
		/// <param name="partition">Partition in which the element will be created. The default partition
		/// can be obtained through DomainModel.GetDefaultPartition.</param>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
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

			ModelElement createdElement = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string tagName = reader.LocalName;
				// An exact tag match creates a CommentBoxShape. Any other tag is looked up among
				// the descendants.
				if (string.Compare(tagName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// We can instantiate this type of element.
					createdElement = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built once per serializer instance, from the directory of the
					// context passed on that first call.
					if (derivedClasses == null)
					{
						// Initialize the lookup table only once.
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo derivedClassInfo = null;
					// An unknown tag leaves the result null, so the caller can offer the element
					// to another serializer.
					if (derivedClasses.TryGetValue(tagName, out derivedClassInfo) && (derivedClassInfo != null))
					{
						// Any serializer registered for a descendant is expected to derive from
						// CommentBoxShapeSerializerBase.
						CommentBoxShapeSerializerBase derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as CommentBoxShapeSerializerBase;
						createdElement = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return createdElement;
		}

		/// <summary>
		/// Read Id from the reader and create new instance of a CommentBoxShape
		/// in the given partition.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">The reader the instance is initialized from.</param>
		/// <param name="partition">Partition where the instance is being created.</param> 
		protected override ModelElement CreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			// When Id is missing or empty, a new Guid is generated and an error is reported, but
			// the shape is still created. Malformed text makes the Guid constructor throw; that is
			// caught below, and the method returns null.
			string idAttrInStream = reader.GetAttribute("Id");
			Guid idOfElement;

			try
			{
				// If Id attribute is not specified when it is required
				if (string.IsNullOrEmpty(idAttrInStream))
				{
					// generate new id
					idOfElement = Guid.NewGuid();

					// emit an error
					StateDiagramsSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, idOfElement);
				}
				else
				{
					// otherwise, the Id is specified in xml
					idOfElement = new Guid(idAttrInStream);
				}

				try
				{
					// Keeping the Id taken from the file lets monikers written elsewhere, which
					// store the same Guid, resolve to this shape.
					return new CommentBoxShape(partition,
								new PropertyAssignment(ElementFactory.IdPropertyAssignment, idOfElement)
								);
				}
				catch (ArgumentNullException)
				{
					StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idAttrInStream);
				}
				catch (FormatException)
				{
					StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idAttrInStream);
				}
				catch (OverflowException)
				{
					StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idAttrInStream);
				}
			}
			catch (ArgumentNullException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idAttrInStream);
			}
			catch (FormatException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idAttrInStream);
			}
			catch (OverflowException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idAttrInStream);
			}

			return null;
		}

		/// <summary>
		/// Initialize derivedClasses table. Key is the xml tag for each
		/// derived class and Value is the associated DomainClassInfo.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">The data directory.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// The comparer uses the current culture, matching the StringComparison.CurrentCulture
			// check in TryCreateInstance.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Find the domain class.
			DomainClassInfo thisDomainClass = domainDataDirectory.GetDomainClass(CommentBoxShape.DomainClassId);
			System.Diagnostics.Debug.Assert(thisDomainClass != null);

			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = thisDomainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo derivedDomainClass in allDescendants)
				{
					Type implementationClass = derivedDomainClass.ImplementationClass;
					// Abstract descendants cannot be instantiated, so they get no entry.
					if (!implementationClass.IsAbstract)
					{
						// Find the corresponding serializer for the type.
						DomainClassXmlSerializer correspondingSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);

						if (correspondingSerializer != null)
						{
							// Get its tag name.
							string tagName = correspondingSerializer.XmlTagName;
							// Serializers with an empty tag are left out. If two descendants share
							// one tag, Add throws ArgumentException.
							if (!string.IsNullOrEmpty(tagName))
							{
								// Add the tag and domain class to the lookup table.
								derivedClasses.Add(tagName, derivedDomainClass);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The directory calls this virtual function to create a Moniker instance based 
		/// on the XML tag read from the stream. The specified partition is the default partition.
		/// This base implementation calls CreateMonikerInstance() if reader points to this serializer's 
		/// tag.  If derived classes were specified for this serializer, it will try to find 
		/// the appropriate serializer for the tag and call the CreateMonikerInstance() on it.
		/// derivedClassMonikers are initialized first time this function is called.
		/// </summary>
		/// <param name="serializationContext"> Serialization context.</param>
		/// <param name="reader">Xml reader to read in new state data that will be used to 
		/// discern the correct derived type of the element to return.</param>
		/// <param name="sourceRolePlayer">Source role player element for the purposes of monikerization.</param>
		/// <param name="relDomainClassId">Id of the relationship domain class in the parent serializer.</param>
		/// <param name="partition">Partition in which the Moniker will be created. The default partition
		/// can be obtained through EnumTarget.DefaultPartition.</param>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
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
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string tagName = reader.LocalName;
				// Only an exact match on the moniker tag is handled here. Other tags go through
				// derivedClassMonikers.
				if (string.Compare(tagName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					// We can instantiate this type of element.					
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (derivedClassMonikers == null)
					{
						// Initialize the lookup table only once.
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo derivedClassInfo = null;
					if (derivedClassMonikers.TryGetValue(tagName, out derivedClassInfo) && (derivedClassInfo != null))
					{
						CommentBoxShapeSerializerBase derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as CommentBoxShapeSerializerBase;
						moniker = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return moniker;
		}

		/// <summary>
		/// Read a Moniker and create new instance of a CommentBoxShapeMoniker
		/// in the given partition.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">The reader the moniker is initialized from.</param>
		/// <param name="sourceRolePlayer">Source role player element for the purposes of monikerization.</param>
		/// <param name="relDomainClassId">Id of the relationship domain class in the parent serializer.</param>
		/// <param name="partition">Partition where the Moniker from Instance is being created.</param> 
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// The attribute is unescaped before parsing. A missing attribute is reported and
			// yields no moniker.
			string idOfTargetRef = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			if (string.IsNullOrEmpty(idOfTargetRef))
			{
				StateDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}

			try
			{
				Guid idOfTarget = new Guid(idOfTargetRef);
				// The Guid is normalised to the "D" form, so a key read as "{...}" or without
				// hyphens matches the hyphenated text written by CalculateQualifiedName. For
				// example, 32 hex digits become 36 characters with four hyphens.
				idOfTargetRef = idOfTarget.ToString("D", CultureInfo.CurrentCulture);
				MonikerKey key = new MonikerKey(idOfTargetRef, relDomainClassId, CommentBoxShape.DomainClassId, partition.Store);
				Moniker moniker = new Moniker(key, partition.Store);

				// The source location is recorded so that an unresolved moniker can be reported
				// against its place in the file.
				moniker.Location = serializationContext.Location;
				IXmlLineInfo lineInfo = reader as IXmlLineInfo;
				if (lineInfo != null)
				{
					moniker.Line = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}

				return moniker;
			}
			catch (FormatException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), idOfTargetRef);
			}
			catch (OverflowException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), idOfTargetRef);
			}
			return null;
		}

		/// <summary>
		/// Initialize derivedClassMonikers table. Key is the Moniker xml tag for each
		/// derived class and Value is the associated DomainClassInfo.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">The data directory.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// The same comparer as derivedClasses. No IsAbstract filter is applied here, so an
			// abstract descendant with a moniker tag is included.
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Find the domain class.
			DomainClassInfo thisDomainClass = domainDataDirectory.GetDomainClass(CommentBoxShape.DomainClassId);
			System.Diagnostics.Debug.Assert(thisDomainClass != null);

			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = thisDomainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo derivedDomainClass in allDescendants)
				{
					// Find the corresponding serializer for the type.
					DomainClassXmlSerializer correspondingSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);

					if (correspondingSerializer != null)
					{
						// Get its moniker tag name.
						string tagName = correspondingSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tagName))
						{
							// Add the tag and domain class to the lookup table.
							derivedClassMonikers.Add(tagName, derivedDomainClass);
						}
					}
				}
			}
		}
		#endregion

		#region Serialization methods

		/// <summary>
		/// This will serialize out referenced element as 
		/// a Moniker. The function will write the XML representation of
		/// the element out to the XmlWriter.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The Instance to serialize out as a Moniker.</param>
		/// <param name="writer">XmlWriter to write XML data for the Moniker into.</param>
		/// <param name="sourceRolePlayer">Source role player element for the purposes of monikerization.</param>
		/// <param name="relSerializer">Relationship serializer.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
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

			// The qualified name is the element's Guid in "D" form. CreateMonikerInstance reads it
			// back through the same attribute name.
			string qualifiedName = this.CalculateQualifiedName(serializationContext.Directory, element);

			// Write XML data to reconstitute a CommentBoxShape Moniker instance.
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, qualifiedName);
			writer.WriteEndElement();	// MonikerTagName
		}

		/// <summary>
		/// Serializes an element instance and its properties and roles.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The CommentBoxShape instance to serialize out.</param>
		/// <param name="writer">XmlWriter to write XML data for the instance into.</param>
		/// <param name="rootElementSettings">Notation of the root element of the model. May be null.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, RootElementSettings rootElementSettings)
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

			// Write XML data to reconstitute a CommentBoxShape instance.

			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				// The namespace is applied only when this shape is written as the root with a
				// target namespace set.
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}

			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				// ToString(4) writes all four version parts, for example 1.0.0.0. A version with
				// fewer parts defined makes this call throw.
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}
			// The Id is written before the other attributes. It is what CreateInstance reads to
			// restore identity.
			writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture));
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			// If writing the attributes failed, the child elements are skipped. The end tag is
			// still written, so the element stays closed.
			if (!serializationContext.Result.Failed)
			{
				// Serializing this element's roles and properties that are
				// serialized as XML elements.

				base.WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}
		#endregion

		#region Name resolution methods
		/// <summary>
		/// Calculates the qualified instance name for the referenced element.
		/// </summary>
		/// <param name="directory">The domain manager which can be used to convert from a domain data type to an XML schema data type.</param>
		/// <param name="element">The Instance for which the reference value is calculated.</param>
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

			// The element is expected to be a CommentBoxShape, because the cast result is
			// dereferenced without a check.
			CommentBoxShape instance = element as CommentBoxShape;

			// Return qualified instance name.
			return instance.Id.ToString("D", CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Calculates the qualifier for the referenced Moniker.
		/// <param name="directory">The domain manager which can be used to grab the appropriate serializer for the given element.</param>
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

			// No qualifier for CommentBoxShape.
			return string.Empty;
		}
		#endregion
		#endregion
	}
	#endregion

	#region CommentBoxShapeSerializer

	/// <summary>
	/// Default serializer class for CommentBoxShape.
	/// This can be customized by providing a subclass and
	/// specifying this subclass for serialization in the .dsl file.
	/// </summary>
	public class CommentBoxShapeSerializer : CommentBoxShapeSerializerBase
	{
		public CommentBoxShapeSerializer()
			: base()
		{
		}
	}
	#endregion
}
