using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// Xml serializer for the UseCaseModel root element.
	/// </summary>
	public class UseCaseModelSerializer : NamedElementSerializer
	{
		/// <summary>
		/// Lookup from XML tag name to concrete descendant class of UseCaseModel, built lazily on
		/// the first unrecognised root tag and then reused by this serializer instance. The
		/// comparer is culture-sensitive, so tag matching follows the current culture rather than
		/// ordinal comparison.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Same idea as derivedClasses, keyed by moniker tag name instead of element tag name, and
		/// also built lazily on first use.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#region IDomainXmlSerializer implementation

		/// <summary>
		/// Reads the root XML element into the ModelRoot.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ModelElement into which data is read</param>
		/// <param name="reader">Reader from which to deserialize attributes.</param>
		/// <param name="schemaResolver">
		/// Resolve the XML schema namespace and the assembly-qualified type name.
		/// </param>
		public override void ReadRootElement(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader, ISchemaResolver schemaResolver)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			// The version check runs before any content is read. A mismatch or unparsable
			// dslVersion is reported through the context, and if that marks the result failed the
			// body is skipped entirely; a missing dslVersion attribute is accepted silently.
			CheckVersion(serializationContext, reader);
			if (!serializationContext.Result.Failed)
			{
				// If a custom schemaResolver is supplied, each of the individual element and attribute readers
				// will verify that the namespace URI and type-attributes are valid, but cannot validate the 
				// document structure. So, if a resolver was supplied, we use XmlSchema validation to ensure that
				// the document is well-formed. 
				if (schemaResolver != null)
				{
					// Only a namespaced root element can be schema-validated. An empty namespace
					// falls through to the plain read without any report.
					string xmlNamespace = reader.NamespaceURI;
					if (!string.IsNullOrEmpty(xmlNamespace))
					{
						IList<string> schemas = schemaResolver.ResolveSchema(xmlNamespace);
						if (schemas != null && schemas.Count > 0)
						{
							// When several schemas match, the ambiguity is reported and validation
							// proceeds with the first one only.
							if (schemas.Count > 1)
							{
								UseCasesSerializationBehaviorSerializationMessages.AmbiguousSchema(serializationContext, reader, xmlNamespace, schemas[0]);
							}

							// Sharing the source reader's name table keeps atomised names
							// consistent between the outer reader and the validating wrapper.
							System.Xml.Schema.XmlSchemaSet schemaSet = new System.Xml.Schema.XmlSchemaSet(reader.NameTable);
							schemaSet.Add(xmlNamespace, schemas[0]);

							System.Xml.XmlReaderSettings readerSettings = new System.Xml.XmlReaderSettings();
							// Auto conformance lets the wrapper start mid-document, at the
							// already-positioned root element, rather than requiring a full
							// document.
							readerSettings.ConformanceLevel = System.Xml.ConformanceLevel.Auto;
							readerSettings.ValidationType = System.Xml.ValidationType.Schema;
							readerSettings.Schemas = schemaSet;

							UseCasesSerializationBehaviorSchemaValidationCallback callback = new UseCasesSerializationBehaviorSchemaValidationCallback(serializationContext);
							readerSettings.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler(callback.Handler);

							using (System.Xml.XmlReader schemaValidatingReader = System.Xml.XmlReader.Create(reader, readerSettings))
							{
								// The callback needs the validating reader, not the original one,
								// so that reported errors carry the wrapper's current position. It
								// is set only after creation because the handler is attached to
								// the settings first.
								callback.Reader = schemaValidatingReader;

								// We use the schema validating reader so that the serializer can detect
								// schema violations by inspecting serializationContext.Result.Failed.
								this.Read(serializationContext, element, schemaValidatingReader);
							}
							// Returning here prevents a second read of the same element through
							// the unvalidated reader at the bottom of the method.
							return;
						}
						else
						{
							// No schemas were returned. Report this as an error.
							UseCasesSerializationBehaviorSerializationMessages.NoSchema(serializationContext, reader, xmlNamespace);
						}
					}
				}
				// Reached when no resolver was given, when the namespace is empty, or after a
				// NoSchema report. In the last case the read still happens unless that report
				// marked the result failed.
				this.Read(serializationContext, element, reader);
			}
		}
		#region UseCasesSerializationBehaviorValidationCallback Class
		/// <summary>
		/// Adapts XmlReaderSettings validation events into serialization messages. Each schema
		/// violation becomes a SchemaValidationError on the context, which is how the reading loops
		/// later see Result.Failed.
		/// </summary>
		private sealed class UseCasesSerializationBehaviorSchemaValidationCallback
		{
			#region Member Variables
			private SerializationContext serializationContext;
			private System.Xml.XmlReader reader;
			#endregion // Member Variables
			#region Constructor
			internal UseCasesSerializationBehaviorSchemaValidationCallback(SerializationContext serializationContext)
			{
				this.serializationContext = serializationContext;
			}
			#endregion // Constructor
			#region Callback Methods
			internal System.Xml.XmlReader Reader
			{
				[System.Diagnostics.DebuggerStepThrough]
				set
				{
					this.reader = value;
				}
			}
			/// <summary>
			/// Called by the validating reader for each violation. Nothing is thrown here, so
			/// reading continues until the loops observe the failed result.
			/// </summary>
			internal void Handler(object sender, System.Xml.Schema.ValidationEventArgs e)
			{
				if (this.serializationContext != null)
				{
					UseCasesSerializationBehaviorSerializationMessages.SchemaValidationError(serializationContext, this.reader, e.Message);
				}
			}
			#endregion Callback Methods
		}
		#endregion // UseCasesSerializationBehaviorValidationCallback Class
		private static void CheckVersion(SerializationContext serializationContext, System.Xml.XmlReader reader)
		{
			// Must stay equal to settings.Version in WriteRootElement, or every file this class
			// saves would fail its own version check.
			Version expectedVersion = new Version("1.0.0.0");
			string actualVersionText = reader.GetAttribute("dslVersion");
			if (actualVersionText != null)
			{
				try
				{
					Version actualVersion = new Version(actualVersionText);
					if (actualVersion != expectedVersion)
					{
						UseCasesSerializationBehaviorSerializationMessages.VersionMismatch(serializationContext, reader, expectedVersion, actualVersion);
					}
				}
				catch (ArgumentException)
				{
					// Empty or negative components make the Version constructor throw
					// ArgumentException; all three parse failures are reported the same way
					// instead of propagating.
					UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(Version), actualVersionText);
				}
				catch (FormatException)
				{
					UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(Version), actualVersionText);
				}
				catch (OverflowException)
				{
					UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(Version), actualVersionText);
				}
			}
		}
		/// <summary>
		/// Writes the root element out to Xml
		/// </summary>
		/// <param name="serializationContext">Determines how to serialize out contents.</param>
		/// <param name="element">Element to be serialized.</param>
		/// <param name="writer">Writer to which the element gets written</param>
		public override void WriteRootElement(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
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

			RootElementSettings settings = new RootElementSettings();
			// Written as the root namespace; ReadRootElement hands the namespace it finds to the
			// schema resolver, so this value must match what the resolver maps to the schema.
			settings.SchemaTargetNamespace = "http://schemas.modeling-tools.example/dsltools/Classes";
			settings.Version = new Version("1.0.0.0");

			Write(serializationContext, element, writer, settings);
		}

		#endregion // IDomainXmlSerializer implementation
		#region ModelRelatedElementsSerializer implementation

		/// <summary>
		/// The tag name to serialize to/from for elements serialized
		/// directly as the root element.
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "useCaseModel";
			}
		}
		/// <summary>
		/// The tag name to serialize to/from for monikers serialized
		/// directly as the root element.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "useCaseModelMoniker";
			}
		}

		/// <summary>
		/// The attribute name to serialize to/from for monikers serialized
		/// directly as the root element.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "Name";
			}
		}
		/// <summary>
		/// Reads a XML element into a ModelElement.
		/// </summary>
		/// <param name="serializationContext">Store in which the new element should be created.</param>
		/// <param name="element">ModelElement into which data is read</param>
		/// <param name="reader">Reader from which to deserialize attributes and child elements.</param>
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

			// Attributes are read before children, and a failure here skips all child reading but
			// still falls through to the final Skip.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);
					// Each pass lets ReadElements consume every element it recognises. Any element
					// still current afterwards is unknown, so it is reported and skipped rather
					// than looping forever on it.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
						{
							UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							// We should never get here since ReadElements reads all elements and we
							// exit the while loop when serializationContext.Result.Failed is true.
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}
			// Always moves past the end of this element, even after a failure, so the caller's
			// reader is left positioned after it.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Reads the Xml child elements of a ModelElement.
		/// </summary>
		/// <param name="serializationContext">Store in which the new element should be created.</param>
		/// <param name="element">ModelElement into which data is read</param>
		/// <param name="reader">Reader from which to deserialize child elements</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			// Base (named element) children are consumed first, so the base elements must precede
			// UseCaseElements and Comments in the file.
			base.ReadElements(serializationContext, element, reader);
			UseCaseModel modelElement = element as UseCaseModel;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				ReadChildElements(serializationContext, modelElement, reader);
			}
		}

		/// <summary> Reads child elements of the UseCaseModel. </summary>
		private static void ReadChildElements(SerializationContext serializationContext, UseCaseModel element, System.Xml.XmlReader reader)
		{
			// The two sections may come in either order and may repeat. The first unknown tag ends
			// the loop and returns control to Read, which reports it.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				switch (reader.LocalName)
				{
					case "UseCaseElements":
						{
							// An empty section tag has no child to step into; SkipToFirstChild
							// would otherwise move past it into the next sibling.
							if (reader.IsEmptyElement)
							{
								SerializationUtilities.Skip(reader);
								continue;
							}
							SerializationUtilities.SkipToFirstChild(reader);
							ReadModelHasElementsInstances(serializationContext, element, reader);
							// Moves past the section's end tag once its children have been
							// consumed.
							SerializationUtilities.Skip(reader);
							continue;
						}
					case "Comments":
						{
							if (reader.IsEmptyElement)
							{
								SerializationUtilities.Skip(reader);
								continue;
							}
							SerializationUtilities.SkipToFirstChild(reader);
							ReadModelHasCommentsInstances(serializationContext, element, reader);
							SerializationUtilities.Skip(reader);
							continue;
						}
					default:
						{
							return;
						}
				}
			}
			return;
		}
		private static void ReadModelHasElementsInstances(SerializationContext serializationContext, UseCaseModel element, System.Xml.XmlReader reader)
		{
			Type relType = typeof(ModelHasElements);
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// A nested UseCaseElement in short form is tried first; when it succeeds, the
				// embedding link is created implicitly by adding the element to UseCaseElements.
				UseCaseElement nestedElement = serializationContext.Directory.GetSerializer(UseCaseElement.DomainClassId).TryCreateInstance(serializationContext, reader, element.Partition) as UseCaseElement;
				if (nestedElement != null)
				{
					element.UseCaseElements.Add(nestedElement);
					serializationContext.Directory.GetSerializer(nestedElement.GetDomainClass().Id).Read(serializationContext, nestedElement, reader);
					continue;
				}
				// Otherwise the tag may be a full link element for a subclass of ModelHasElements.
				// In that case the link serializer reads the target, and the model is wired in as
				// the source role player before the link's contents are read.
				DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(ModelHasElements.DomainClassId) as DomainRelationshipXmlSerializer;
				ModelHasElements outerElement = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ModelHasElements;
				if (outerElement != null)
				{
					// A link of exactly ModelHasElements in long form is still accepted after the
					// report, which may or may not mark the result failed.
					if ((object)outerElement.GetType() == (object)relType) // A plain ModelHasElements link should have been written in short form.
					{
						UseCasesSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(ModelHasElements));
					}
					DomainRoleInfo.SetRolePlayer(outerElement, ModelHasElements.UseCaseModelDomainRoleId, element);
					serializationContext.Directory.GetSerializer(outerElement.GetDomainClass().Id).Read(serializationContext, outerElement, reader);
				}
				else
				{
					// Tags that are neither a known element nor a known link are skipped without
					// any report.
					SerializationUtilities.Skip(reader);
					continue;
				}
			}
			return;
		}
		private static void ReadModelHasCommentsInstances(SerializationContext serializationContext, UseCaseModel element, System.Xml.XmlReader reader)
		{
			// Mirrors ReadModelHasElementsInstances for comments; see the notes there.
			Type relType = typeof(ModelHasComments);
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				Comment nestedElement = serializationContext.Directory.GetSerializer(Comment.DomainClassId).TryCreateInstance(serializationContext, reader, element.Partition) as Comment;
				if (nestedElement != null)
				{
					element.Comments.Add(nestedElement);
					serializationContext.Directory.GetSerializer(nestedElement.GetDomainClass().Id).Read(serializationContext, nestedElement, reader);
					continue;
				}
				DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(ModelHasComments.DomainClassId) as DomainRelationshipXmlSerializer;
				ModelHasComments outerElement = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ModelHasComments;
				if (outerElement != null)
				{
					if ((object)outerElement.GetType() == (object)relType) // A plain ModelHasComments link should have been written in short form.
					{
						UseCasesSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(ModelHasComments));
					}
					DomainRoleInfo.SetRolePlayer(outerElement, ModelHasComments.UseCaseModelDomainRoleId, element);
					serializationContext.Directory.GetSerializer(outerElement.GetDomainClass().Id).Read(serializationContext, outerElement, reader);
				}
				else
				{
					SerializationUtilities.Skip(reader);
					continue;
				}
			}
			return;
		}
		#region Root element
		/// <summary>
		/// TryCreateInstance() is an override of the method on the base class and is called
		/// when you implement an embedding relationship.
		/// </summary>
		/// <param name="serializationContext">Store in which the new element should be created.</param>
		/// <param name="reader">Reader from which to deserialize attributes</param>
		/// <param name="partition">Partition in which the new element should be created.</param>
		/// <returns>The newly created ModelElement.</returns>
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

			ModelElement retVal = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;

				// The exact root tag creates a plain UseCaseModel. Any other tag is looked up
				// among concrete subclasses, and null is returned when none matches so that
				// callers can try other serializers.
				if (string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					retVal = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					if (this.derivedClasses == null)
					{
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClassInfo = null;
					if (derivedClasses.TryGetValue(localName, out derivedClassInfo) && derivedClassInfo != null)
					{
						UseCaseModelSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as UseCaseModelSerializer;
						// Assumes the serializer for a descendant derives from
						// UseCaseModelSerializer; if the directory returns another type, the cast
						// yields null and this call throws.
						retVal = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return retVal;
		}
		/// <summary>
		/// A helper method to create an instance of the DSL domain model root element as
		/// specified.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext.</param>
		/// <param name="partition">The Partition containing the element instance.</param>
		/// <param name="reader">The reader for reading the extended value.</param>
		/// <returns>The created ModelElement.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			// Properties are left unset here because Read fills them from attributes afterwards.
			return new UseCaseModel(partition, new PropertyAssignment[0]); // The propertyAssignments will be set by the caller.
		}

		/// <summary>
		/// Configures the <see cref="P:ConcreteDerivedClasses"/> collection for this serializer
		/// for determining the concrete modeldomainclass instance based on the XML tag name.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="domainDataDirectory">The DomainDataDirectory for the model</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo rootClass = domainDataDirectory.GetDomainClass(UseCaseModel.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> descendants = rootClass.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo derivedClass in descendants)
				{
					System.Type domainClassType = derivedClass.ImplementationClass;
					// Abstract subclasses cannot be instantiated, so they get no tag entry.
					if (!domainClassType.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (serializer != null)
						{
							string xmlTagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								// we can assume that the names are unique for the top level classes, but do not assume that XmlTagNames are unique across the entire DSL.
								this.derivedClasses.Add(xmlTagName, derivedClass);
							}
						}
					}
				}
			}
		}

		#endregion // Root element
		#region Root element Moniker
		/// <summary>
		/// Create an instance of the object serialized by this serializer, if possible
		/// </summary>
		/// <param name="serializationContext">Store in which the Moniker should be created.</param>
		/// <param name="reader">XmlReader positioned at the element to create</param>
		/// <param name="sourceRolePlayer">The MoC of the relationship this moniker will plug into</param>
		/// <param name="relDomainClassId">The Id of the relationship domain class this moniker will plug into</param>
		/// <param name="partition">Partition to create the Moniker in</param>
		/// <returns>The newly created Moniker.</returns>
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

			Microsoft.VisualStudio.Modeling.Moniker retVal = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// The moniker tag resolves for this class or any descendant. As with elements,
				// null means not recognised.
				if (string.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					retVal = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// See if we have an instance of a derived concrete MDC.
					if (derivedClassMonikers == null)
					{
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClassInfo;
					if (derivedClassMonikers.TryGetValue(localName, out derivedClassInfo) && derivedClassInfo != null)
					{
						UseCaseModelSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as UseCaseModelSerializer;
						retVal = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return retVal;
		}
		/// <summary>
		/// A helper method to create an instance of the moniker serialized by this serializer.
		/// </summary>
		/// <param name="serializationContext">The context of the deserialization.</param>
		/// <param name="reader">The reader for reading the extended value.</param>
		/// <param name="sourceRolePlayer">The MoC of the relationship this moniker will plug into</param>
		/// <param name="relDomainClassId">The Id of the relationship domain class this moniker will plug into</param>
		/// <param name="partition">The partition in which to create the Moniker.</param>
		/// <returns>The newly created Moniker.</returns>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// this code accounts for the qualified-name algorithm in CalculateQualifiedName() below.
			string quotedName = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			// The attribute is unescaped before use, reversing the escaping done on write. An
			// absent or empty Name is reported and yields no moniker, so the reference is left
			// unresolved.
			if (string.IsNullOrEmpty(quotedName))
			{
				UseCasesSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			// This creates a moniker only; the actual element is resolved later by qualified name,
			// using the scheme in CalculateQualifiedName.
			Moniker retVal = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, UseCaseModel.DomainClassId, quotedName, partition.Store);
			// Line and column are recorded, when the reader supplies them, so that later
			// resolution failures can point back into the file.
			retVal.Location = serializationContext.Location;
			System.Xml.IXmlLineInfo lineInfo = reader as System.Xml.IXmlLineInfo;
			if (lineInfo != null)
			{
				retVal.Line = lineInfo.LineNumber;
				retVal.Column = lineInfo.LinePosition;
			}
			return retVal;
		}

		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo rootClass = domainDataDirectory.GetDomainClass(UseCaseModel.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> descendants = rootClass.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo derivedClass in descendants)
				{
					// Unlike the element table, abstract descendants are included here, since a
					// moniker only names an element and never instantiates one.
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (serializer != null)
					{
						string monikerTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							// we can assume that the names are unique.
							this.derivedClassMonikers.Add(monikerTagName, derivedClass);
						}
					}
				}
			}
		}
		/// <summary>
		/// Writes the moniker element contained within the root element.
		/// </summary>
		/// <param name="serializationContext">Context of the serialization.</param>
		/// <param name="element">ModelElement being serialized. The method will construct a moniker for this element.</param>
		/// <param name="writer">Writer to which the moniker gets written.</param>
		/// <param name="sourceRolePlayer">The SoR of the relationship this moniker will plug into</param>
		/// <param name="relSerializer">The relationship serializer, that this moniker will plug into</param>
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

			// The name comes from the relationship serializer's reference form, which is what
			// MonikerizeReference on the read side expects to receive.
			string monikerName = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, monikerName);
			writer.WriteEndElement();
		}

		#endregion // Root element Moniker
		#endregion // ModelRelatedElementsSerializer implementation
		#region RootRelationshipXmlSerializer Implementation
		/// <summary>
		/// Writes out a select set of Xml elements representing the model elements to be serialized.
		/// Called for serialization out root elements.
		/// </summary>
		/// <param name="serializationContext">Store in which the new element should be created.</param>
		/// <param name="element">the model root element to serialize</param>
		/// <param name="writer">Xml writer to write the serialized Xml output to</param>
		/// <param name="rootElementSettings">structure containing additional settings</param>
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

			// Without settings or a namespace the root is written unqualified, and a schema
			// resolver would then find no namespace to validate against.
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
				// When settings are null no dslVersion is written, and CheckVersion accepts such a
				// file without any check.
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}
			WritePropertiesAsAttributes(serializationContext, element, writer);
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes out a select set of Xml elements representing the child elements of ModelElement to be serialized
		/// </summary>
		/// <param name="serializationContext">context of the serialization</param>
		/// <param name="element">ModelElement to serialize</param>
		/// <param name="writer">XmlWriter to write out Xml to</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
			UseCaseModel modelElement = element as UseCaseModel;
			if (!serializationContext.Result.Failed)
			{
				WriteChildElements(serializationContext, modelElement, writer);
			}
		}

		/// <summary>Writes out the Xml elements for each of the child elements of UseCaseModel</summary>
		private static void WriteChildElements(SerializationContext serializationContext, UseCaseModel element, System.Xml.XmlWriter writer)
		{
			System.Collections.ObjectModel.ReadOnlyCollection<ModelHasElements> useCaseElementLinks = ModelHasElements.GetLinksToUseCaseElements(element);
			// An empty collection writes no section at all; the reader accepts both an absent
			// section and an empty one.
			if (!serializationContext.Result.Failed && useCaseElementLinks.Count > 0)
			{
				writer.WriteStartElement("UseCaseElements");
				Type relLinkType = typeof(ModelHasElements); // No need to serialize the link itself if the instance is really a direct instance of ModelHasElements.
				foreach (ModelHasElements childLink in useCaseElementLinks)
				{
					if (serializationContext.Result.Failed) { break; }
					// Only link subclasses carry data of their own, so only they are written in
					// long form. The reader reports a long-form base link, so this split must
					// match the read side.
					if ((object)childLink.GetType() != (object)relLinkType) // The relationship has subclasses, so the link must be serialized out.
					{
						DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(childLink.GetDomainClass().Id);
						linkSerializer.Write(serializationContext, childLink, writer);
					}
					else // The link is exactly of type ModelHasElements, so only the nested element is written.
					{
						ModelElement nestedElement = childLink.UseCaseElement;
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(nestedElement.GetDomainClass().Id);
						serializer.Write(serializationContext, nestedElement, writer);
					}
				}
				writer.WriteEndElement();
			}
			System.Collections.ObjectModel.ReadOnlyCollection<ModelHasComments> commentLinks = ModelHasComments.GetLinksToComments(element);
			if (!serializationContext.Result.Failed && commentLinks.Count > 0)
			{
				writer.WriteStartElement("Comments");
				Type relLinkType = typeof(ModelHasComments); // No need to serialize the link itself if the instance is really a direct instance of ModelHasComments.
				foreach (ModelHasComments childLink in commentLinks)
				{
					if (serializationContext.Result.Failed) { break; }
					if ((object)childLink.GetType() != (object)relLinkType) // The relationship has subclasses, so the link must be serialized out.
					{
						DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(childLink.GetDomainClass().Id);
						linkSerializer.Write(serializationContext, childLink, writer);
					}
					else // The link is exactly of type ModelHasComments, so only the nested element is written.
					{
						ModelElement nestedElement = childLink.Comment;
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(nestedElement.GetDomainClass().Id);
						serializer.Write(serializationContext, nestedElement, writer);
					}
				}
				writer.WriteEndElement();
			}

		}
		#endregion // RootRelationshipXmlSerializer Implementation
		#region NamedElementDictionarySerializer Implementation
		#region PassesDictionaryFilter
		/// <summary>
		/// Calculate qualified name for an element.
		/// </summary>
		/// <param name="directory">Directory to get serializers.</param>
		/// <param name="element">Element being serialized.</param>
		/// <returns>Qualified name for element</returns>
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
			UseCaseModel modelElement = element as UseCaseModel;
			// The cast is unchecked; a non-UseCaseModel element makes modelElement null and this
			// line throws.
			string elementName = modelElement.Name;
			string parentQualifiedName = null;
			ModelElement embedder = DomainClassInfo.FindEmbeddingElement(modelElement);
			if (embedder != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(embedder.GetDomainClass().Id);
				parentQualifiedName = serializer.CalculateQualifiedName(directory, embedder);
			}
			// A root with no embedder gets "/Name". Under a parent whose name is not fully
			// qualified, a leading slash is added, e.g. parent "Pkg" and name "M" give "/Pkg/M";
			// an already qualified "/Pkg" gives "/Pkg/M".
			if (string.IsNullOrEmpty(parentQualifiedName))
			{
				return string.Format(CultureInfo.CurrentCulture, "/{0}", elementName);
			}
			else if (SimpleMonikerResolver.IsFullyQualified(parentQualifiedName))
			{
				return string.Format(CultureInfo.CurrentCulture, "{0}/{1}", parentQualifiedName, elementName);
			}
			else
			{
				return string.Format(CultureInfo.CurrentCulture, "/{0}/{1}", parentQualifiedName, elementName);
			}
		}
		/// <summary>
		/// Gets the MonikerQualifier that this serializer will use to resolve monikers of the serialized type.
		/// Used when monikerizing/resolving a reference to this model element.
		/// </summary>
		/// <param name="directory">The DomainXmlSerializerDirectory that contains this serializer.</param>
		/// <param name="element">The model element to get the qualifier for.</param>
		/// <returns>The qualifier as will be used in a CalculateQualifiedName call.</returns>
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
			UseCaseModel modelElement = element as UseCaseModel;
			ModelElement embedder = DomainClassInfo.FindEmbeddingElement(modelElement);
			if (embedder != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(embedder.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, embedder);
			}
			// With no embedding element there is no qualifier, so the empty string is returned.
			return string.Empty;
		}
		#endregion  // PassesDictionaryFilter
		#endregion  // NamedElementDictionarySerializer Implementation
	}
}
