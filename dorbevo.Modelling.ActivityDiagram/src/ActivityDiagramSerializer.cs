using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using System.Xml;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams.GraphObject;


// ---------------------------------------------------------------------------
// Top-level definitions
// ---------------------------------------------------------------------------
#region Top-level definitions
namespace dorbevo.Modelling.ActivityDiagram
{
	public class ActivityDiagramSerializer : DiagramSerializer
	{
		#region ReadRootElement; implements DomainXmlSerializer.ReadRootElement
		/// <summary>
		/// Deserializes the root element of the domain model from an XML file.
		/// </summary>
		/// <param name="serializationContext">Serialization context for deserialization.</param>
		/// <param name="element">The root model element to deserialize from the XML element.</param>
		/// <param name="reader">An <see cref="XmlReader"/> positioned at the element representing the root model element.</param>
		/// <param name="schemaResolver">The <see cref="ISchemaResolver"/> that provides schemas for custom serialization data in the .dsl file.</param>
		public override void ReadRootElement(SerializationContext serializationContext, ModelElement element, XmlReader reader, ISchemaResolver schemaResolver)
		{
			#region Verify parameters
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new System.ArgumentNullException("reader");
			}
			#endregion
			#region Check version
			CheckVersion(serializationContext, reader);
			// Only stops when CheckVersion or earlier work marked the result failed; a version
			// mismatch itself only reports a message, and the reader is left on the root element.
			if (serializationContext.Result.Failed) return;
			#endregion
			#region Set up schema validation
			#region Read schema
			if (schemaResolver != null)
			{
				string ns = reader.NamespaceURI;
				if (!String.IsNullOrEmpty(ns))
				{
					IList<string> schemaFiles = schemaResolver.ResolveSchema(ns);
					if ((schemaFiles != null) && (schemaFiles.Count > 0))
					{
						if (schemaFiles.Count > 1)
						{
							ActivitySerializationBehaviorSerializationMessages.AmbiguousSchema(serializationContext, reader, ns, schemaFiles[0]);
						}
						// Note: assumption is that all schema files are the same
						System.Xml.Schema.XmlSchemaSet schemas = new System.Xml.Schema.XmlSchemaSet(reader.NameTable);
						// Only the first resolved schema is loaded; when several are returned the
						// ambiguity was reported just above and the rest are ignored.
						schemas.Add(ns, schemaFiles[0]);
						XmlReaderSettings settings = new XmlReaderSettings();
						settings.ConformanceLevel = ConformanceLevel.Auto;
						settings.ValidationType = ValidationType.Schema;
						settings.Schemas = schemas;
						#region Validation customization
						// We want to provide a custom error-handling mechanism to report schema validation errors through the normal serialization
						// messages system -- this is particularly important in the integrated context as it turns validation errors into errors on
						// the file, thereby causing load to fail (and avoiding other errors that can arise from failing to validate a document).
						ActivitySerializationBehaviorSchemaValidationCallback callback = new ActivitySerializationBehaviorSchemaValidationCallback(serializationContext);
						settings.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler(callback.Handler);
						#endregion
						// The validating reader wraps the original one, so reading through it
						// advances the caller's reader too; the callback needs it to attach
						// positions to validation errors.
						using (XmlReader schemaReader = XmlReader.Create(reader, settings))
						{
							callback.Reader = schemaReader;
							this.Read(serializationContext, element, schemaReader);
						}
						// Returning here keeps the element from being read a second time by the
						// unvalidated path below.
						return;
					}
					// Reached when a namespace is present but the resolver returns null or an
					// empty list; a message is reported and the element is still read without
					// validation.
					ActivitySerializationBehaviorSerializationMessages.NoSchema(serializationContext, reader, ns);
				}
			}
			#endregion
			
			#region No schema available
			// Reached when there is no resolver, when the root has no namespace, or when no schema
			// was found; no validation takes place.
			this.Read(serializationContext, element, reader);
			#endregion
			#endregion
		}
		private static void CheckVersion(SerializationContext serializationContext, XmlReader reader)
		{
			System.Version expectedVersion = new Version("1.0.0.0");
			string versionValue = reader.GetAttribute("dslVersion");
			if (versionValue != null)
			{
				try
				{
					System.Version actualVersion = new Version(versionValue);
					// Version compares all four components, so this expected value must stay in
					// step with the one written by WriteRootElement.
					if (actualVersion != expectedVersion)
					{
						ActivitySerializationBehaviorSerializationMessages.VersionMismatch(serializationContext, reader, expectedVersion, actualVersion);
					}
				}
				catch (ArgumentException)
				{
					// parse error
					ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(System.Version), versionValue);
				}
				catch (FormatException)
				{
					// parse error
					ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(System.Version), versionValue);
				}
				catch (OverflowException)
				{
					// parse error
					ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(System.Version), versionValue);
				}
			}
		}
		#endregion
		
		#region WriteRootElement; implements DomainXmlSerializer.WriteRootElement
		/// <summary>
		/// Serializes the root element of a domain model to an XML file.
		/// </summary>
		/// <param name="serializationContext">Serialization context for serialization.</param>
		/// <param name="element">The root model element to serialize in to the XML file.</param>
		/// <param name="writer">An <see cref="XmlWriter"/> positioned to serialize the element.</param>
		public override void WriteRootElement(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			#region Verify parameters
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}
			if (writer == null)
			{
				throw new System.ArgumentNullException("writer");
			}
			#endregion
			RootElementSettings rootElementSettings = new RootElementSettings();
			rootElementSettings.Version = new Version("1.0.0.0");
			this.Write(serializationContext, element, writer, rootElementSettings);
		}
		#endregion
		#region Constructor, XmlTagName, MonikerTagName, MonikerAttributeName
		/// <summary>
		/// Constructor.
		/// </summary>
		public ActivityDiagramSerializer() : base()
		{
		}
		
		///<summary>
		/// The XML tag name to be used when serializing this type.
		///</summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough] get { return "activityDiagram"; }
		}
		///<summary>
		/// The Moniker tag name to be used when serializing this type.
		///</summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough] get { return ""; }
		}
		///<summary>
		/// The Moniker attribute name to be used when serializing this type.
		///</summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough] get { return ""; }
		}
		#endregion
		
		#region Read; implements DomainClassXmlSerializer.Read
		/// <summary>
		/// Reads the XML of this element. This method has no knowledge of the
		/// XML tag name, since it may be serialized by the XmlClassName element
		/// or by any of the parent element's XmlParentRole.XmlRelationshipName.
		/// </summary>
		/// <param name="serializationContext">The serialization context of the deserialization.</param>
		/// <param name="element">The ModelElement related to this element.</param>
		/// <param name="reader">An XmlReader positioned at the start of this element.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Verify parameters
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}
			if (reader == null)
			{
				throw new System.ArgumentNullException("reader");
			}
			#endregion
			
			// Attributes are read before the reader moves on; if that failed, or the element has
			// no children, the whole element is skipped so the reader ends past it either way.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			if ((serializationContext.Result.Failed) || reader.IsEmptyElement)
			{
				SerializationUtilities.Skip(reader);
				return;
			}
			
			SerializationUtilities.SkipToFirstChild(reader);

			// Each pass lets the base class consume the child elements it recognises; an element
			// it leaves unread is reported and skipped, so the loop always advances and cannot
			// spin on the same node.
			while ((serializationContext.Result.Failed == false) && (!reader.EOF) && (reader.NodeType == XmlNodeType.Element))
			{
				base.ReadElements(serializationContext, element, reader);
				if ((!serializationContext.Result.Failed) && (!reader.EOF) && (reader.NodeType == XmlNodeType.Element))
				{
					// Ignoring spurious elements is the default behavior; however, a derived SerializationBehavior
					// can override that, which we treat as a failure.
					ActivitySerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
				}
			}
			// Moves the reader past the end tag so the caller continues at the next sibling.
			SerializationUtilities.Skip(reader);
		}
		#endregion
		
		#region TryCreateInstance; implements DomainXmlSerializer.TryCreateInstance
		/// <summary>
		/// This method may attempt to create an instance of a model element using data contained
		/// on a reader that is positioned at an element. Generally speaking, this is the very same
		/// element that will be passed to Read().
		/// </summary>
		/// <param name="serializationContext">The serialization context of the deserialization.</param>
		/// <param name="reader">The XmlReader used for reading.</param>
		/// <param name="partition">The partition to create an instance in.</param>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Verify parameters
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new System.ArgumentNullException("reader");
			}
			if (partition == null)
			{
				throw new System.ArgumentNullException("partition");
			}
			#endregion
			ModelElement newElement = null;
			
			if ((serializationContext.Result.Failed == false) && (!reader.EOF) && (reader.NodeType == XmlNodeType.Element))
			{
				string localName = reader.LocalName;
				
				// The tag name is matched with the current culture's comparison, consistent with
				// the lookup table built from serializer tag names.
				if (String.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					newElement = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built lazily on first use and kept for the lifetime of this
					// serializer instance.
					if (derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					
					DomainClassInfo derivedClassInfo = null;
					
					if (derivedClasses.TryGetValue(localName, out derivedClassInfo))
					{
						if (derivedClassInfo != null)
						{
							// Assumes every descendant registered in the table has a serializer
							// deriving from this one; otherwise the cast yields null and the next
							// call throws.
							ActivityDiagramSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ActivityDiagramSerializer;
							newElement = derivedSerializer.CreateInstance(serializationContext, reader, partition);
						}
					}
				}
			}
			// Null when the result has already failed, the reader is not on an element, or the tag
			// matches neither this class nor any derived class.
			return newElement;
		}
		/// <summary>
		/// Creates a new instance of the model element to be deserialized to.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">An <see cref="XmlReader"/> positioned at the start of the element to be deserialized.</param>
		/// <param name="partition">The new model element should be created in this <see cref="Partition"/>.</param>
		/// <returns>The new model element.</returns>
		/// <remarks>
		/// Derived serializers may override this method to perform additional operations,
		/// such as creating related instances.
		/// </remarks>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new ActivityDiagram(partition);
		}
		/// <summary>
		/// Maps each concrete descendant's XML tag name to its class info. Abstract classes,
		/// classes without a serializer and empty tag names are left out. Add throws if two
		/// descendants share a tag name.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(ActivityDiagram.DomainClassId);

			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> descendants = domainClassInfo.AllDescendants;
			if (descendants != null)
			{
				Type implementationClass;
				DomainClassXmlSerializer derivedSerializer;
				string xmlTagName;

				foreach (DomainClassInfo derivedClassInfo in descendants)
				{
					implementationClass = derivedClassInfo.ImplementationClass;
					if (implementationClass.IsAbstract) continue;

					derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);					
					if (derivedSerializer == null) continue;

					xmlTagName = derivedSerializer.XmlTagName;
					if (!String.IsNullOrEmpty(xmlTagName))
					{
						derivedClasses.Add(xmlTagName, derivedClassInfo);
					}
				}
			}
		}

		/// <summary>
		/// Dictionary mapping XmlTagName onto DomainClassInfo, used by TryCreateInstance
		/// to call the correct derived class serializer.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		#endregion
		#region TryCreateMonikerInstance, CreateMonikerInstance; implements DomainXmlSerializer.TryCreateMonikerInstance
		/// <summary>
		/// This method may attempt to create an instance of a <see cref="Moniker"/> using data contained
		/// on a reader that is positioned at an element. Generally speaking, this is the very same
		/// element that will be passed to ReadMoniker().
		/// </summary>
		/// <param name="serializationContext">The serialization context of the deserialization.</param>
		/// <param name="reader">The XmlReader used for deserialization.</param>
		/// <param name="sourceRolePlayer">The model element for the Source end of the relationship.</param>
		/// <param name="relDomainClassId">The DomainClass.Id of the relationship.</param>
		/// <param name="partition">The partition to create the instance in.</param>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			#region Verify parameters
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new System.ArgumentNullException("reader");
			}
			if (sourceRolePlayer == null)
			{
				throw new System.ArgumentNullException("sourceRolePlayer");
			}
			if (partition == null)
			{
				throw new System.ArgumentNullException("partition");
			}
			#endregion
			Moniker newMoniker = null;
			
			if ((serializationContext.Result.Failed == false) && (!reader.EOF) && (reader.NodeType == XmlNodeType.Element))
			{
				string localName = reader.LocalName;
				
				// MonikerTagName is empty here, so a real element name never matches and only
				// derived classes with a non-empty moniker tag can produce a moniker.
				if (String.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					newMoniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					
					DomainClassInfo derivedClassInfo = null;
					
					if (derivedClassMonikers.TryGetValue(localName, out derivedClassInfo))
					{
						if (derivedClassInfo != null)
						{
							ActivityDiagramSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ActivityDiagramSerializer;
							newMoniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
						}
					}
				}
			}
			return newMoniker;
		}
		/// <summary>
		/// Creating monikers for this element is not supported.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">An <see cref="XmlReader"/> positioned at the start of the element to be deserialized.</param>
		/// <param name="sourceRolePlayer">The Source end of the containment relationship.</param>
		/// <param name="relDomainClassId">The id of the domain class of the containment relationship.</param>
		/// <param name="partition">The partition of the model element.</param>
		/// <returns>Never returns.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Diagrams cannot be referenced, so any direct call fails; only derived serializers
			// reached through the lookup table can supply monikers.
			throw new NotSupportedException();
		}
		/// <summary>
		/// Builds the same kind of map as for tag names, but keyed on moniker tag names and without
		/// skipping abstract classes. A duplicate moniker tag makes Add throw.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(ActivityDiagram.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> descendants = domainClassInfo.AllDescendants;
			if (descendants != null)
			{
				DomainClassXmlSerializer derivedSerializer;
				string monikerTagName;
				foreach (DomainClassInfo derivedClassInfo in descendants)
				{
					derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (derivedSerializer == null) continue;

					monikerTagName = derivedSerializer.MonikerTagName;
					if (!String.IsNullOrEmpty(monikerTagName))
					{
						derivedClassMonikers.Add(monikerTagName, derivedClassInfo);
					}
				}
			}
		}
		/// <summary>
		/// Dictionary mapping MonikerTagName onto DomainClassInfo, used by TryCreateMonikerInstance to call the 
		/// correct derived class serializer.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion
		
		#region WriteMoniker; overrides DomainXmlSerializer.WriteMoniker
		/// <summary>
		/// Reports that this element cannot be serialized as a moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context for serialization.</param>
		/// <param name="element">The model element to serialize.</param>
		/// <param name="writer">An <see cref="XmlWriter"/> positioned to serialize the element.</param>
		/// <param name="sourceRolePlayer">The model element to which <paramref name="element"/> is related.</param>
		/// <param name="relSerializer">A <see cref="DomainRelationshipXmlSerializer"/> for the relationship between
		/// <paramref name="element"/> and <paramref name="sourceRolePlayer"/>.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Writes nothing to the stream; the problem is only reported through the serialization
			// messages.
			ActivitySerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ActivityDiagram");
		}
		#endregion
		
		#region Write; implements DomainClassXmlSerializer.Write
		/// <summary>
		/// Serializes a model element to an XML file. This method has no knowledge of the
		/// XML tag name. It is up to the parent element to determine the XML tag name
		/// and XmlRelationshipName for this element type.
		/// </summary>
		/// <param name="serializationContext">The serialization context of the serialization.</param>
		/// <param name="element">The ModelElement to write to the XML stream.</param>
		/// <param name="writer">An XmlWriter positioned to write this element.</param>
		/// <param name="rootElementSettings">A RootElementSettings instance containing information on this root element, such as namespace information. May be null.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			#region Verify parameters
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}
			if (writer == null)
			{
				throw new System.ArgumentNullException("writer");
			}
			#endregion
			// The namespace is written only when settings are given and carry a non-empty target
			// namespace; otherwise the element is written without one.
			if (!string.IsNullOrEmpty(rootElementSettings == null ? null : rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}
			// The version attribute is written only for a root element that has settings with a
			// version, as WriteRootElement supplies; nested writes pass no version.
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}
			
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Child elements are written only if attribute writing succeeded, but the end tag is
			// always written so the XML stays balanced.
			if (!serializationContext.Result.Failed)
			{
				base.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}
		#endregion
		
		#region CalculateQualifiedName; implements DomainClassXmlSerializer.CalculateQualifiedName
		/// <summary>
		/// Calculates the QualifiedName for a given ModelElement.
		/// </summary>
		/// <param name="directory">Directory of serializers.</param>
		/// <param name="element">ModelElement.</param>
		/// <returns>Qualified name.</returns>
		/// <remarks>
		/// The qualified name is taken from the serializer of the embedding element,
		/// or is empty if the element is not embedded.
		/// </remarks>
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
			ActivityDiagram typedElement = element as ActivityDiagram;
			// The qualified name is inherited from the embedding element's serializer; for an
			// element that is not embedded the result is an empty string.
			ModelElement embeddingElement = Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(typedElement);
			if (embeddingElement != null)
			{
				DomainClassXmlSerializer xmlSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				return xmlSerializer.CalculateQualifiedName(directory, embeddingElement);
			}
			return "";
		}
		#endregion
		
		#region GetMonikerQualifier; implements DomainClassXmlSerializer.GetMonikerQualifier
		/// <summary>
		/// Calculates the Moniker qualifier for a given ModelElement
		/// </summary>
		/// <param name="directory">Directory of serializers.</param>
		/// <param name="element">ModelElement.</param>
		/// <returns>Moniker qualifier.</returns>
		/// <remarks>
		/// The Moniker qualifier is taken from the serializer of the embedding element,
		/// or is empty if the element is not embedded.
		/// </remarks>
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
			ActivityDiagram typedElement = element as ActivityDiagram;
			// Like CalculateQualifiedName, the qualifier comes from the embedding element and is
			// empty when there is none.
			ModelElement embeddingElement = Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(typedElement);
			if (embeddingElement != null)
			{
				DomainClassXmlSerializer xmlSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				return xmlSerializer.GetMonikerQualifier(directory, embeddingElement);
			}
			return "";
		}
		#endregion
		/// <summary>
		/// Routes schema validation errors into the serialization messages so they count as errors
		/// on the file rather than exceptions from the reader.
		/// </summary>
		private sealed class ActivitySerializationBehaviorSchemaValidationCallback
		{
			private SerializationContext serializationContext;
			private XmlReader reader;
			
			internal ActivitySerializationBehaviorSchemaValidationCallback(SerializationContext serializationContext)
			{
				this.serializationContext = serializationContext;
			}
			/// <summary>
			/// Has to be set to the validating reader before reading starts so errors can be
			/// located; until then errors are reported with a null reader.
			/// </summary>
			internal XmlReader Reader
			{
				[System.Diagnostics.DebuggerStepThrough] set { reader = value; }
			}
			internal void Handler(object sender, System.Xml.Schema.ValidationEventArgs e)
			{
				// Errors are reported only when a context was given; with a null context they are
				// dropped.
				if (this.serializationContext != null)
				{
					ActivitySerializationBehaviorSerializationMessages.SchemaValidationError(serializationContext, reader, e.Message);
				}
			}
		}
	}
}
#endregion // Top-level definitions
