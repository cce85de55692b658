using System;
using System.Xml;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;


namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// Serializer CommentBoxShapeSerializerBase for domain class CommentBoxShape.
	/// </summary>
	public abstract class CommentBoxShapeSerializerBase : Microsoft.VisualStudio.Modeling.Diagrams.NodeShapeSerializer
	{
		#region Constructor

		/// <summary>
		/// CommentBoxShapeSerializerBase Constructor.
		/// </summary>
		protected CommentBoxShapeSerializerBase()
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
			// Tag name that Write emits and TryCreateInstance matches against; changing it stops
			// existing files from loading as comment box shapes.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return "commentBoxShape"; }
		}

		/// <summary>
		/// Gets the xml tag name for this element's moniker.
		/// </summary>
		public override string MonikerTagName
		{
			// Element name for references to a comment box shape; TryCreateMonikerInstance matches
			// it exactly, so saved references depend on it.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return "commentBoxShapeMoniker"; }
		}

		/// <summary>
		/// The xml attribute name for this element's moniker.
		/// </summary>
		public override string MonikerAttributeName
		{
			// Both the element and its moniker carry the GUID in this attribute, and
			// CreateMonikerInstance reads it through this property.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return "Id"; }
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
				// children it knows and leaves the reader on the first one it does not.
				while (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
				{
					// Read each of the content elements.
					this.ReadElements(serializationContext, element, reader);

					// Check for unrecognized XML elements.
					if (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
					{
						// The unknown child is reported and skipped so that one bad element does
						// not stop the rest of the shape from loading.
						ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);

						// Skip unrecognized XML elements.
						SerializationUtilities.Skip(reader);
					}
				} // end of content <xsl:elements>
			}

			// Read the closing </commentBoxShape> tag.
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

			// Stays null when the context has already failed, the reader is not on an element, or
			// the tag names neither this class nor a known descendant.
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
					// The table is built once per serializer instance, on the first tag that does
					// not match this class, and is then reused for later elements.
					if (derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);

					DomainClassInfo derivedClass = null;
					// Hands creation to the descendant's own serializer so that the derived type
					// is built with its own Id handling.
					if (derivedClasses.TryGetValue(currentElementName, out derivedClass) && derivedClass != null)
					{
						CommentBoxShapeSerializerBase derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as CommentBoxShapeSerializerBase;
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
			string attributeString;

			attributeString = reader.GetAttribute("Id");
			Guid elementId;
			try
			{
				// A missing or empty Id does not fail the load: a new GUID is generated, the
				// problem is reported, and the shape is still created.
				if (string.IsNullOrEmpty(attributeString))
				{
					// Missing Id.
					elementId = Guid.NewGuid();
					ComponentsDesignerSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, elementId);
				}
				else
				{
					// A malformed string throws here; the handlers below report the raw attribute
					// value and the method returns null instead of an element.
					elementId = new Guid(attributeString);
				}

				// The Id is fixed at construction, so monikers elsewhere in the file that carry
				// this GUID resolve to this shape.
				return new CommentBoxShape(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, elementId));
			}
			catch (ArgumentNullException)
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), attributeString);
			}
			catch (FormatException)
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), attributeString);
			}
			catch (OverflowException)
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), attributeString);
			}
			// Reached only after an invalid Id has been reported; callers get no element for this
			// XML.
			return null;
		}

		#region Local Members

		private Dictionary<string, DomainClassInfo> derivedClasses;

		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Add throws if two concrete descendants report the same tag name.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo baseClass = domainDataDirectory.GetDomainClass(CommentBoxShape.DomainClassId);

			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> descendants = baseClass.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo derivedClass in descendants)
				{
					Type implementationClass = derivedClass.ImplementationClass;
					// Abstract descendants cannot be instantiated, so their tags are never entered
					// and resolve to null.
					if (!implementationClass.IsAbstract)
					{
						// Skip it if the class is abstract (eg. PropertyAssignment)
						var serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (serializer != null)
						{
							string elementName = serializer.XmlTagName;
							// Descendants whose serializer gives no tag name are left out, because
							// they could never match an element.
							if (!string.IsNullOrEmpty(elementName))
							{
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
						CommentBoxShapeSerializerBase derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as CommentBoxShapeSerializerBase;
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
			// A missing attribute is treated the same as an empty one: it is reported as a missing
			// moniker and no reference is made.
			string idString = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			if (string.IsNullOrEmpty(idString))
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			try
			{
                Guid elementId = new Guid(idString);
                // Normalizes to the 36-character hyphenated form without braces, so a braced or
                // unhyphenated Id still produces the same key that Write and
                // CalculateQualifiedName emit.
                idString = elementId.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
				// The key combines the id, the relationship and the target class, so the same GUID
				// under a different relationship is a separate reference.
				Moniker moniker = new Moniker(new MonikerKey(idString, relDomainClassId, CommentBoxShape.DomainClassId, partition.Store), partition.Store);
				moniker.Location = serializationContext.Location;
				// Line and column are recorded only when the reader exposes them, so later
				// resolution errors can point into the file.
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
				ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), idString);
				return null;
			}
			catch (OverflowException)
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), idString);
				return null;
			}
		}

		#region Local Members

		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Unlike the instance table, this one includes abstract descendants, because a
			// reference may name an abstract type.
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo baseClass = domainDataDirectory.GetDomainClass(CommentBoxShape.DomainClassId);

			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> descendants = baseClass.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo derivedClass in descendants)
				{
					var serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (serializer != null)
					{
						string elementName = serializer.MonikerTagName;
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
			// All five arguments are required here, so this method never writes a moniker without
			// a source role player.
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
			// Write out the element's fully qualified name.
			string idString = this.CalculateQualifiedName(serializationContext.Directory, element);

			// Write the enclosing element.
			writer.WriteStartElement(this.MonikerTagName);

			// Write the ID as an attribute
			writer.WriteAttributeString(this.MonikerAttributeName, idString);

			// End the moniker element
			writer.WriteEndElement();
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
				// The schema namespace is applied only when the settings give a non-empty one;
				// otherwise the element has no namespace.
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
			writer.WriteAttributeString("Id", element.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture));
			// The Id is written before the other properties, in the same "D" form that
			// CreateInstance parses back.
			this.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Write the element's content
			if (!serializationContext.Result.Failed)
			{
				// Child content is skipped once the context has failed, but the end element below
				// is still written so the XML stays well-formed.
				this.WriteElements(serializationContext, element, writer);
			}

			// End the CommentBoxShape element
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
			CommentBoxShape instance = element as CommentBoxShape;
			// The qualified name is just the shape's GUID, which matches the form that
			// CreateMonikerInstance builds its key from.
			return instance.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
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
			// Comment box shapes are referenced by GUID alone, so no qualifier is added.
			return string.Empty; // Null moniker qualifier.
		}
		#endregion
	}

}
