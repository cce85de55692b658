using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using System.Xml.Schema;
using System.Diagnostics;
using System.Globalization;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// Serializer base class for SyncBarShape domain class.
	/// </summary>
	public class SyncBarShapeSerializer : AbstractGeometryShapeSerializer
	{
		#region Member variables

		/// <summary>
		/// Dictionary lookup table for deserializing derived classes.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Dictionary lookup table for deserializing derived classes.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion // Member variables
		#region Constructors
		/// <summary>
		/// The default constructor.
		/// </summary>
		public SyncBarShapeSerializer()
		{
		}
		#endregion // Constructors
		#region Properties

		/// <summary>
		/// Gets the base XML tag name of the serializer.
		/// </summary>
		/// <value>The name of the class.</value>
		public override string XmlTagName
		{
			// Read and TryCreateInstance compare tags against this value, so changing it breaks
			// loading of files that were already saved.
			[DebuggerStepThrough]
			get { return "syncBarShape"; }
		}

		/// <summary>
		/// Gets the base XML tag name of the moniker serializer.
		/// </summary>
		/// <value>The name of the class.</value>
		public override string MonikerTagName
		{
			// References in existing files use this tag, and the derived-moniker table is keyed on
			// the same property of each subclass serializer.
			[DebuggerStepThrough]
			get { return "syncBarShapeMoniker"; }
		}

		/// <summary>
		/// Gets the moniker attribute name.
		/// </summary>
		/// <value>The moniker attribute name.</value>
		public override string MonikerAttributeName
		{
			// Both the moniker writer and reader use this attribute name; Write and CreateInstance
			// use the literal "Id", so the two must stay the same.
			[DebuggerStepThrough]
			get { return "Id"; }
		}
		#endregion // Properties
		#region DomainClassXmlSerializer Methods

		#region Read XML
		/// <summary>
		/// Reads the XML data.
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> to be used in case an error is found.</param>
		/// <param name="element">The element to be deserialized.</param>
		/// <param name="reader">The XML reader to be used as the input.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Validate input parameters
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

			// Read all properties stored as XML attributes.
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Read all child elements.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				// Advance the reader so we are positioned on the first child node.
				SerializationUtilities.SkipToFirstChild(reader);

				// Process all children nodes
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					// Read data from XML data stream (this is a potentially recursive call)
					this.ReadElements(serializationContext, element, reader);

					// Should be on EndElement
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						// Unknown element.
						StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						// skip unexpected element to avoid overflow
						SerializationUtilities.Skip(reader);
					}
				}
			}

			// Advance to next node. This method call assumes that we are on the
			// enclosing end tag of the current element being processed.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Tries to create an instance of the domainClass for the read method.
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> to be used in case an error is found.</param>
		/// <param name="reader">The XML reader to be used as the input.</param>
		/// <param name="partition">The partition that the created model element will be added to.</param>
		/// <returns>The new instance of the model element.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Validate input parameters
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

			// Null is returned when the context has already failed, the reader is at EOF, or it is
			// not positioned on an element.
			ModelElement element = null;
			if (!serializationContext.Result.Failed &&
				!reader.EOF &&
				reader.NodeType == XmlNodeType.Element)
			{
				string tag = reader.LocalName;

				// Only an exact match on the local name creates a SyncBarShape here; any other tag
				// is looked up among derived classes, and a tag found in neither place leaves the
				// result null.
				if (String.Compare(tag, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Initialize lookup table if necessary.
					if (derivedClasses == null)
					{
						// The table is built on first use and then kept for the life of this
						// serializer, so derived classes registered after that first lookup are
						// not seen.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					// Lookup XML tag in derived classes table.
					DomainClassInfo derivedClassInfo = null;
					// An unknown tag is not reported here; it returns null and the caller decides
					// whether the element is unexpected.
					if (derivedClasses.TryGetValue(tag, out derivedClassInfo))
					{
						if (derivedClassInfo != null)
						{
							// Get instance of derived class deserializer
							SyncBarShapeSerializer deserializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as SyncBarShapeSerializer;

							// Construct an instance of the derived class
							element = deserializer.CreateInstance(serializationContext, reader, partition);
						}
					}
				}
			}

			return element;
		}

		/// <summary>
		/// Creates an instance of the model element for the read method.
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> to be used in case an error is found.</param>
		/// <param name="reader">The XML reader to be used as the input.</param>
		/// <param name="partition">The partition to create the new instance in.</param>
		/// <returns>The new instance of the model element.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			string id = reader.GetAttribute("Id");
			Guid elementId;
			// Attempt to create a new model element using a deserialized ID.
			try
			{
				// A missing or empty Id does not fail the read; a fresh Guid is generated and a
				// MissingId message is logged, so the shape loads but any moniker that pointed at
				// the old id will no longer resolve to it.
				if (string.IsNullOrEmpty(id))
				{
					elementId = Guid.NewGuid();
					// Missing id - will generate new
					StateDiagramsSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, elementId);
				}
				else
				{
					// Text that is not a valid Guid throws here, which sends control to one of the
					// catch blocks below; the element is then not created at all.
					elementId = new Guid(id);
				}
				return new SyncBarShape(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, elementId));
			}
			catch (ArgumentNullException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), id);
			}
			catch (FormatException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), id);
			}
			catch (OverflowException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), id);
			}

			// Reached only after an invalid Id was reported, so a null return always comes with a
			// logged message.
			return null;
		}

		/// <summary>
		/// Create the table of deserializers to use for the derived classes of this class.
		/// </summary>
		/// <param name="serializationContext">
		/// The context in which to look for deserializers.
		/// </param>
		/// <param name="domainDataDirectory">
		/// The domain's data directory.
		/// </param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Use case sensitive comparer for XML tag names.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// AllDescendants covers every level below SyncBarShape, not just direct subclasses.
			DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(SyncBarShape.DomainClassId);

			ReadOnlyCollection<DomainClassInfo> derivedClassesCollection = classInfo.AllDescendants;

			if (derivedClassesCollection != null)
			{
				// Iterate through all derived classes (all levels).
				foreach (DomainClassInfo derivedClassInfo in derivedClassesCollection)
				{
					Type derivedClass = derivedClassInfo.ImplementationClass;

					// Exclude abstract classes.
					if (!derivedClass.IsAbstract)
					{
						DomainClassXmlSerializer derivedClassXmlSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);

						if (derivedClassXmlSerializer != null)
						{
							// The XmlTagName of the derived serializer is the key, so a subclass
							// whose serializer returns an empty tag cannot be read through this
							// path.
							string derivedClassXmlTagName = derivedClassXmlSerializer.XmlTagName;

							if (!string.IsNullOrEmpty(derivedClassXmlTagName))
							{
								// Found a valid class that can be instatiated. Add it to the table.
								derivedClasses.Add(derivedClassXmlTagName, derivedClassInfo);
							}
						}
					}
				}
			}
		}
		#endregion // Read XML

		#region Read Moniker
		/// <summary>
		/// Tries to create a moniker for the read method.
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> to be used in case an error is found.</param>
		/// <param name="reader">The XML reader to be used as the input.</param>
		/// <param name="sourceRolePlayer">The domain role player in whose property the moniker is to be stored.</param>
		/// <param name="relDomainClassId">GUID of the relationship domain class.</param>
		/// <param name="partition">The partition that the created moniker will be added to.</param>
		/// <returns>The new Moniker instance.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Validate input parameters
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

			// Create a moniker instance of the domain class
			Moniker moniker = null;

			// The same guards as in TryCreateInstance apply here: a prior failure or a non-element
			// position yields a null moniker without a message.
			if (!serializationContext.Result.Failed &&
				!reader.EOF &&
				reader.NodeType == XmlNodeType.Element)
			{
				string tag = reader.LocalName;

				// Only an exact match on the moniker tag is handled directly; other tags go
				// through the derived-moniker table, which is built once on first use.
				if (String.Compare(tag, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Initialize lookup table if necessary.
					if (derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					// Lookup XML tag in derived classes table.
					DomainClassInfo derivedClassInfo = null;
					// A tag missing from the table returns null without a message, so the caller
					// must report it.
					if (derivedClassMonikers.TryGetValue(tag, out derivedClassInfo))
					{
						if (derivedClassInfo != null)
						{
							// Get instance of derived class deserializer
							SyncBarShapeSerializer deserializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as SyncBarShapeSerializer;

							// Construct an instance of the derived class
							moniker = deserializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
						}
					}
				}
			}

			return moniker;
		}

		/// <summary>
		/// Creates an instance of the moniker for the read method.
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> to be used in case an error is found.</param>
		/// <param name="reader">The XML reader to be used as the input.</param>
		/// <param name="sourceRolePlayer">The element referred to be the moniker read.  Creates a link between that element and this new moniker in the model.</param>
		/// <param name="relDomainClassId">GUID of the relationship domain class.</param>
		/// <param name="partition">The partition to create the new instance in.</param>
		/// <returns>The new instance of the moniker.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// The attribute value is unescaped before parsing, so escaped characters in the file
			// do not break the Guid check.
			string id = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));

			if (string.IsNullOrEmpty(id))
			{
				// Missing id
				StateDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}

			// Attempt to create a new moniker using a deserialized ID.
			try
			{
				// Verify that the ID is a valid guid.
				Guid testid = new Guid(id);
				// The id is rewritten in "D" form so that different spellings of the same Guid
				// give the same key. For example, "{0A1B2C3D-0000-0000-0000-000000000001}" becomes
				// "0a1b2c3d-0000-0000-0000-000000000001", which is 36 lowercase characters in the
				// groups 8-4-4-4-12 and matches what CalculateQualifiedName writes.
				id = testid.ToString("D", CultureInfo.CurrentCulture);

				// The key combines the id, the relationship class and the SyncBarShape class, so
				// the same id used under a different relationship gives a different moniker.
				Moniker moniker = new Moniker(new MonikerKey(id, relDomainClassId, SyncBarShape.DomainClassId, partition.Store), partition.Store);
				moniker.Location = serializationContext.Location;
				// Line and column are recorded only when the reader supplies line info; otherwise
				// they keep their defaults, and error messages for an unresolved moniker have no
				// position.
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
				// The value logged here is the unescaped id as read, because the normalization
				// above never ran.
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), id);
				return null;
			}
			catch (OverflowException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), id);
				return null;
			}
		}

		/// <summary>
		/// Create the table of deserializers to use for the derived classes of this class.
		/// </summary>
		/// <param name="serializationContext">
		/// The context in which to look for deserializers.
		/// </param>
		/// <param name="domainDataDirectory">
		/// The domain's data directory.
		/// </param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Unlike the element table, this one also keeps abstract descendants, since a
			// reference can name any class without creating it. Add still throws on a duplicate
			// moniker tag.
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(SyncBarShape.DomainClassId);

			ReadOnlyCollection<DomainClassInfo> derivedClassesCollection = classInfo.AllDescendants;

			if (derivedClassesCollection != null)
			{
				foreach (DomainClassInfo derivedClassInfo in derivedClassesCollection)
				{
					DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);

					if (derivedClassSerializer != null)
					{
						string derivedClassMonikerTagName = derivedClassSerializer.MonikerTagName;

						if (!string.IsNullOrEmpty(derivedClassMonikerTagName))
						{
							derivedClassMonikers.Add(derivedClassMonikerTagName, derivedClassInfo);
						}
					}
				}
			}
		}
		#endregion // Read Moniker

		#region Write Moniker
		/// <summary>
		/// Writes out a moniker XML data given a domain model element instance.
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> to be used in case an error is found.</param>
		/// <param name="element">The element to be serialized.</param>
		/// <param name="writer">The XML writer to be used as the output.</param>
		/// <param name="sourceRolePlayer">The domain role player in whose property the moniker is to be stored.</param>
		/// <param name="relSerializer">The XML serializer for the containing relationship that stores the moniker.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Validate input parameters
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

			string qualifiedName = CalculateQualifiedName(serializationContext.Directory, element);

			// This produces one empty element such as <syncBarShapeMoniker Id="…"/>, and the
			// reader expects exactly this tag and attribute name.
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, qualifiedName);
			writer.WriteEndElement();   // MonikerTagName
		}
		#endregion // Write Moniker

		#region Write XML
		/// <summary>
		/// Writes out XML data given a domain model element instance.
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> to be used in case an error is found.</param>
		/// <param name="element">The element to be serialized.</param>
		/// <param name="writer">The XML writer to be used as the output.</param>
		/// <param name="rootElementSettings">Extra settings for writing to the root element.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Validate input parameters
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

			// The namespace is written only for a non-empty target namespace; otherwise the
			// element carries none and inherits whatever is in scope.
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
				// Version.ToString(4) throws when the version defines fewer than four components,
				// so a root version must be given in full, for example 1.0.0.0.
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}

			// The Id goes first and in "D" form, the same form CreateInstance parses and
			// CalculateQualifiedName produces, so references written elsewhere match this element.
			writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture));

			// Write all attributes.
			this.WritePropertiesAsAttributes(serializationContext, element, writer);


			// Child elements are skipped once attribute writing has failed, but the end tag below
			// is still written so the output stays balanced.
			if (!serializationContext.Result.Failed)
			{
				// Write all child elements.
				this.WriteElements(serializationContext, element, writer);
			}

			// Write ending tag for this element.
			writer.WriteEndElement();
		}
		#endregion // Write XML

		/// <summary>
		/// Calculates the fully qualified name for this element assuming that
		/// it doesn't exist anywhere else in the model store. This method
		/// is used by the write method to uniquely identify this element in serialized 
		/// XML data. The name is also used to store and look up the element in the model store.
		/// If the element already exists in the model store then the read method will return the 
		/// element rather than creating a new one.
		/// </summary>
		/// <param name="directory">Directory of serializers used to serialize the objects</param>
		/// <param name="element">Element to be serialized</param>
		/// <returns>An empty string if this element can be identified uniquely within its owning parent, 
		/// or a unique name within the serialized file.</returns>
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

			SyncBarShape modelElement = element as SyncBarShape;
			// The qualified name is simply the element's Guid in "D" form, which makes it unique
			// across the file without depending on the parent.
			return modelElement.Id.ToString("D", CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Gets the monikerizing property value for the given model element.
		/// </summary>
		/// <param name="directory">Directory of serializers used to serialize the objects</param>
		/// <param name="element">The element to be monikerized during serialization.</param>
		/// <returns>The monikerizing property value.</returns>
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

			// An empty qualifier means the moniker needs nothing beyond the qualified name to be
			// resolved.
			return String.Empty;
		}
		#endregion // DomainClassXmlSerializer Methods
	}
}
