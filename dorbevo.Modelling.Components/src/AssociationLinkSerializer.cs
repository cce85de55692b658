using System;
using System.Xml;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;


namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// Serializer AssociationLinkSerializer for domain class AssociationLink.
	/// </summary>
	public class AssociationLinkSerializer : Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShapeSerializer
	{
		#region Constructor

		/// <summary>
		/// AssociationLinkSerializer Constructor.
		/// </summary>
		public AssociationLinkSerializer()
		{
			// Intentionally empty.
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the XML tag name for the element being serialized.
		/// </summary>
		public override string XmlTagName
		{
			// Tag name that Write emits and TryCreateInstance matches against; existing files
			// depend on this exact name.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return "associationLink"; }
		}

		/// <summary>
		/// Gets the xml tag name for this element's moniker.
		/// </summary>
		public override string MonikerTagName
		{
			// An empty moniker tag never equals a real element name, so references always fall
			// through to the derived-class table.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// The xml attribute name for this element's moniker.
		/// </summary>
		public override string MonikerAttributeName
		{
			// Empty, because association links are not written or read as monikers.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}
		#endregion

		#region Read

		/// <summary>
		/// Reads serialized data and merges it into an existing element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to deserialize into.</param>
		/// <param name="reader">The XmlReader to read the serialized data from.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			// All three arguments are required; a null argument throws rather than being reported
			// as a serialization error.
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

			// Read the element's property and attribute values.
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Read the element's content
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				// Read the first <xsl:element>
				SerializationUtilities.SkipToFirstChild(reader);
				// Loops while the reader sits on a child element; ReadElements consumes the
				// children it knows and stops at the first one it does not.
				while (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
				{
					// Read each of the content elements.
					this.ReadElements(serializationContext, element, reader);

					// Check for unrecognized XML elements.
					if (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
					{
						// The unknown child is reported and skipped so that loading continues with
						// the next sibling.
						ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);

						// Skip unrecognized XML elements.
						SerializationUtilities.Skip(reader);
					}
				} // end of content <xsl:elements>
			}

			// Read the closing </associationLink> tag.
			SerializationUtilities.Skip(reader);
		}

		#endregion

		#region TryCreateInstance

		/// <summary>
		/// Returns a new instance of the element by reading partial serialized data.
		/// Serializes the key properties that are then passed to the CreateInstance method.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">The XmlReader to read the serialized data from.</param>
		/// <param name="partition">The partition to put the element in.</param>
		/// <returns>A new instance of this element.</returns>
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

			// Stays null when the context has failed, the reader is not on an element, or the tag
			// matches neither this class nor a known descendant.
			ModelElement instance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
			{
				string currentElementName = reader.LocalName;
				// Compares only the local name, so a namespace prefix on the element does not
				// affect the match.
				if (String.Compare(currentElementName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					instance = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Built once per serializer instance, on the first tag that does not match,
					// and reused after that.
					if (derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);

					DomainClassInfo derivedClass = null;
					if (derivedClasses.TryGetValue(currentElementName, out derivedClass) && derivedClass != null)
					{
						// Hands creation to the descendant's own serializer so that the derived
						// link type is built.
						AssociationLinkSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as AssociationLinkSerializer;
						instance = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return instance;
		}

		/// <summary>
		/// Creates an instance of the element type on the given partition.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">The XmlReader to read the serialized data from.</param>
		/// <param name="partition">The partition to put the element in.</param>
		/// <returns>The newly created element.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			// The embedded element does not derive from an identified element.
			return new AssociationLink(partition);
		}

		#region Local Members

		/// <summary>
		/// Maps tag name to a concrete descendant class; filled only by
		/// ConstructDerivedClassesLookupTable.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo baseClass = domainDataDirectory.GetDomainClass(AssociationLink.DomainClassId);

			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> descendants = baseClass.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo derivedClass in descendants)
				{
					Type implementationClass = derivedClass.ImplementationClass;
					// Abstract descendants are never entered, so their tags resolve to null.
					if (!implementationClass.IsAbstract)
					{
						// Skip it if the class is abstract (eg. PropertyAssignment)
						var serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (serializer != null)
						{
							string elementName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(elementName))
							{
								// Add throws if two concrete descendants report the same tag name.
								derivedClasses.Add(elementName, derivedClass);
							}
						}
					}
				}
			}
		}
		#endregion

		#endregion

		#region TryCreateMonikerInstance

		/// <summary>
		/// Returns a new moniker instance by reading partial serialized data.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">The XmlReader to read the serialized data from.</param>
		/// <param name="sourceRolePlayer">Relationship's source role player.</param>
		/// <param name="relDomainClassId">Relationship DomainClass Id.</param>
		/// <param name="partition">The partition to put the Moniker in.</param>
		/// <returns>A new instance of this element.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, System.Guid relDomainClassId, Partition partition)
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

			// With an empty MonikerTagName, the result can only come from a descendant whose
			// moniker tag is non-empty.
			Moniker instance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
			{
				string currentElementName = reader.LocalName;
				if (String.Compare(currentElementName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					instance = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);

					DomainClassInfo derivedClass = null;
					if (derivedClassMonikers.TryGetValue(currentElementName, out derivedClass) && derivedClass != null)
					{
						AssociationLinkSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as AssociationLinkSerializer;
						instance = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return instance;
		}

		/// <summary>
		/// Creates a Moniker and sets it's properties by reading serialized element. 
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">The XmlReader to read the serialized data from.</param>
		/// <param name="sourceRolePlayer">Relationship's source role player.</param>
		/// <param name="relDomainClassId">Relationship DomainClassId.</param>
		/// <param name="partition">The partition to put the Moniker in.</param>
		/// <returns>A Moniker.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			
			// Links are never referenced by moniker, so reaching this method throws instead of
			// returning null.
			throw new NotSupportedException();
		}

		#region Local Members

		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo baseClass = domainDataDirectory.GetDomainClass(AssociationLink.DomainClassId);

			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> descendants = baseClass.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo derivedClass in descendants)
				{
					var serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (serializer != null)
					{
						string elementName = serializer.MonikerTagName;
						// Empty moniker tags are excluded, so this class itself, and any
						// descendant without its own moniker tag, never enters the table.
						if (!string.IsNullOrEmpty(elementName))
						{
							derivedClassMonikers.Add(elementName, derivedClass);
						}
					}
				}
			}
		}
		#endregion

		#endregion

		#region WriteMoniker

		/// <summary>
		/// Writes the moniker to the xml writer.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element being serialized.</param>
		/// <param name="writer">Writer to serialize to.</param>
		/// <param name="sourceRolePlayer">Source role player of relationship. (This is the start node for navigable
		/// relationships, and may be null for other relationships.</param>
		/// <param name="relSerializer">Relationship serializer.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Writes nothing to the writer and only reports that a link cannot be referenced;
			// callers get no moniker element.
			ComponentsDesignerSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "AssociationLink");
		}
		#endregion

		#region Write

		/// <summary>
		/// Writes serialized data for the element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to serialize.</param>
		/// <param name="writer">Writer to serialize to.</param>
		/// <param name="rootElementSettings">The xml root element declration settings.</param>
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

			// Write the enclosing element.
			if ((rootElementSettings != null) && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}

			if ((rootElementSettings != null) && (rootElementSettings.Version != null))
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}

			// Write the element's property and attribute values.
			this.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Write the element's content
			if (!serializationContext.Result.Failed)
			{
				// Child content is skipped once the context has failed, but the end element is
				// still written so the XML stays well-formed.
				this.WriteElements(serializationContext, element, writer);
			}

			// End the AssociationLink element
			writer.WriteEndElement();
		}
		#endregion

		#region Get...

		/// <summary>
		/// Returns the fully qualified name for an element.
		/// </summary>
		/// <param name="directory">Directory to get information from.</param>
		/// <param name="element">Element being serialized.</param>
		/// <returns>The qualified name.</returns>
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
			AssociationLink instance = element as AssociationLink;
			// A link has no name of its own, so its qualified name is taken from the element that
			// embeds it, using that element's serializer.
			ModelElement nameProvider = DomainClassInfo.FindEmbeddingElement(instance);
			if (nameProvider != null)
			{
				// Use the serializer for the target domain class to do the work.
				DomainClassXmlSerializer serializer = directory.GetSerializer(nameProvider.GetDomainClass().Id);
				return serializer.CalculateQualifiedName(directory, nameProvider);
			}
			// A link with no embedding element gets an empty qualified name.
			return string.Empty;
		}

		/// <summary>
		/// Returns moniker qualifier for an element.
		/// </summary>
		/// <param name="directory">Directory to get information from.</param>
		/// <param name="element">Element being serialized.</param>
		/// <returns>The moniker qualifier.</returns>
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
			AssociationLink instance = element as AssociationLink;
			// The qualifier comes from the embedding element in the same way as the qualified
			// name, and is empty when there is none.
			ModelElement nameProvider = DomainClassInfo.FindEmbeddingElement(instance);
			if (nameProvider != null)
			{
				// Use the serializer for the target domain class to do the work.
				DomainClassXmlSerializer serializer = directory.GetSerializer(nameProvider.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, nameProvider);
			}
			return string.Empty;
		}
		#endregion
	}
}
