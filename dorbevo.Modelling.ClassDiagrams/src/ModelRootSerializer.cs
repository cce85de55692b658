/*
 * Converts a ModelRoot and the comments and types it embeds to XML and back, and builds monikers
 * that refer to a ModelRoot by qualified name. Loading starts at ReadRootElement, which checks the
 * dslVersion attribute, may wrap the reader in a schema-validating reader, and then calls Read.
 * Read takes the attributes, and ReadElements and ReadChildElements then walk the Comments and
 * Types containers, handing each child to the serializer registered for its domain class. Saving
 * mirrors this: WriteRootElement fixes the namespace and version, Write emits the attributes, and
 * WriteChildElements emits the same two containers. Nearly every step checks
 * serializationContext.Result.Failed and stops after an earlier failure, so problems in the file
 * are reported as messages on the context rather than thrown. Two lookup tables, built on first
 * use and cached per serializer instance, map the XML tags and moniker tags of ModelRoot's
 * descendant classes to their class info.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Globalization;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using System.Xml.Schema;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using DslDiagrams = Microsoft.VisualStudio.Modeling.Diagrams;
using dorbevo.Modelling.ClassDiagrams;

namespace dorbevo.Modelling.ClassDiagrams
{
	/// <summary>
	/// Serializer ModelRootSerializer for DomainClass ModelRoot.
	/// </summary>
	public class ModelRootSerializer : NamedElementSerializer
	{
		#region Constructor, domain properties

		/// <summary>
		/// Default constructor.
		/// </summary>
		public ModelRootSerializer()
		{
		}

		/// <summary>
		/// Xml tag name of the root element.
		/// </summary>
		public override string XmlTagName
		{
			// This is the tag the root is written with and the one TryCreateInstance matches
			// directly. Tags of descendant classes go through the derivedClasses table instead.
			[System.Diagnostics.DebuggerStepThrough]
			get { return "ModelRoot"; }
		}

		/// <summary>
		/// Xml tag name of a moniker to the root element.
		/// </summary>
		public override string MonikerTagName
		{
			// This is the element name WriteMoniker emits for a reference to a ModelRoot, and the
			// only name TryCreateMonikerInstance accepts without consulting the descendant table.
			[System.Diagnostics.DebuggerStepThrough]
			get { return "ModelRootMoniker"; }
		}

		/// <summary>
		/// Xml attribute holding the moniker text.
		/// </summary>
		public override string MonikerAttributeName
		{
			// This attribute of the moniker element carries the reference text. For example, a
			// ModelRootMoniker element whose Name attribute holds /Sales.
			[System.Diagnostics.DebuggerStepThrough]
			get { return "Name"; }
		}

		#endregion

		#region Custom code

		#region Root element

		/// <summary>
		/// Reads the root element, validating against a schema when one can be resolved.
		/// </summary>
		/// <param name="serializationContext"></param>
		/// <param name="element"></param>
		/// <param name="reader"></param>
		/// <param name="schemaResolver"></param>
		public override void ReadRootElement(SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, XmlReader reader, ISchemaResolver schemaResolver)
		{
			// Only the context and the reader are checked here. The element is checked later by
			// Read, which both reading paths below end in.
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			// The version check runs first. If a message it adds marks the result as failed,
			// nothing else is read.
			CheckVersion(serializationContext, reader);
			if (!serializationContext.Result.Failed)
			{
				if (schemaResolver != null)
				{
					// The root element's namespace decides which schema is looked up. A file
					// without a namespace is read unvalidated and no message is added.
					string targetNamespace = reader.NamespaceURI;
					if (!string.IsNullOrEmpty(targetNamespace))
					{
						IList<string> schemas = schemaResolver.ResolveSchema(targetNamespace);
						if (schemas != null && schemas.Count > 0)
						{
							// When several schemas match, an ambiguity message is added, the first
							// schema is used and reading continues.
							if (schemas.Count > 1)
							{
								ClassDiagramsSerializationBehaviorSerializationMessages.AmbiguousSchema(serializationContext, reader, targetNamespace, schemas[0]);
							}
							// Sharing the reader's NameTable lets the schema set and the wrapping
							// reader compare names through the same atomized strings.
							XmlSchemaSet schemaSet = new XmlSchemaSet(reader.NameTable);
							schemaSet.Add(targetNamespace, schemas[0]);
							XmlReaderSettings readerSettings = new XmlReaderSettings();
							// Auto conformance lets the validating reader wrap a reader that is
							// already positioned on the root element, rather than requiring a
							// fresh document start.
							readerSettings.ConformanceLevel = ConformanceLevel.Auto;
							readerSettings.ValidationType = ValidationType.Schema;
							readerSettings.Schemas = schemaSet;
							ClassDiagramsSerializationBehaviorSchemaValidationCallback validationCallback = new ClassDiagramsSerializationBehaviorSchemaValidationCallback(serializationContext);
							// Validation problems do not throw. The callback turns each problem
							// into a message on the serialization context.
							readerSettings.ValidationEventHandler += new ValidationEventHandler(validationCallback.Handler);
							// Disposing the wrapper does not close the underlying reader, because
							// CloseInput keeps its default of false.
							using (XmlReader validatingReader = XmlReader.Create(reader, readerSettings))
							{
								// The callback gets the reader only after the wrapper exists, so
								// messages carry the position of the reader that is actually being
								// advanced.
								validationCallback.Reader = validatingReader;
								Read(serializationContext, element, validatingReader);
							}
							// Returning here skips the unvalidated read below, so the content is
							// consumed exactly once.
							return;
						}
						// A namespace for which no schema resolves is reported. Control then falls
						// through to an unvalidated read.
						ClassDiagramsSerializationBehaviorSerializationMessages.NoSchema(serializationContext, reader, targetNamespace);
					}
				}
				// This is reached when no resolver was given, the namespace is empty, or no schema
				// was found.
				Read(serializationContext, element, reader);
			}
		}

		/// <summary>
		/// Reports a message when the file's dslVersion differs from the expected one.
		/// </summary>
		private static void CheckVersion(SerializationContext serializationContext, XmlReader reader)
		{
			// Comparison uses all four components. A file stating 1.0 parses with build and
			// revision undefined (-1), so it counts as a mismatch against 1.0.0.0.
			Version expectedVersion = new Version("1.0.0.0");
			string dslVersionStr = reader.GetAttribute("dslVersion");
			// A missing dslVersion attribute is accepted without any message.
			if (dslVersionStr != null)
			{
				try
				{
					// The Version constructor throws ArgumentException for fewer than two or more
					// than four parts or a negative part. It throws FormatException for a
					// non-numeric part and OverflowException for a part beyond Int32. Each of
					// these becomes an invalid-value message instead of escaping.
					Version actualVersion = new Version(dslVersionStr);
					if (actualVersion != expectedVersion)
					{
						// A mismatch is only reported. Whether loading continues depends on
						// whether this message fails the result, which ReadRootElement checks
						// next.
						ClassDiagramsSerializationBehaviorSerializationMessages.VersionMismatch(serializationContext, reader, expectedVersion, actualVersion);
					}
				}
				catch (ArgumentException)
				{
					ClassDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(Version), dslVersionStr);
				}
				catch (FormatException)
				{
					ClassDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(Version), dslVersionStr);
				}
				catch (OverflowException)
				{
					ClassDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(Version), dslVersionStr);
				}
			}
		}

		/// <summary>
		/// Writes the root element with its schema namespace and version.
		/// </summary>
		/// <param name="serializationContext"></param>
		/// <param name="element"></param>
		/// <param name="writer"></param>
		public override void WriteRootElement(SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, XmlWriter writer)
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
			// The namespace written here is the one ReadRootElement later passes to the schema
			// resolver. The version equals what CheckVersion expects, so a saved file reads back
			// without a version message.
			RootElementSettings rootElementSettings = new RootElementSettings();
			rootElementSettings.SchemaTargetNamespace = "http://www.brasatix.com/dsltools/ClassDiagrams";
			rootElementSettings.Version = new Version("1.0.0.0");
			Write(serializationContext, element, writer, rootElementSettings);
		}

		#endregion

		#region Read

		/// <summary>
		/// Read the element and sub-elements from a serialization file. [Derivable]
		/// </summary>
		/// <param name="serializationContext"></param>
		/// <param name="element"></param>
		/// <param name="reader"></param>
		public override void  Read(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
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
			// Attributes, including those handled by the base serializer, are read first, while
			// the reader still sits on the start tag.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// An empty root tag has no children. The loop is skipped, and only the final Skip
			// runs.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);

				// On each pass ReadElements consumes every child it recognizes. The element it
				// stops on is unknown, so it is reported and skipped, and the loop retries so that
				// known children after it are still read.
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					ReadElements(serializationContext, element, reader);
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						ClassDiagrams.ClassDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			// This moves the reader past the root's end tag, or past the empty tag, so the caller
			// resumes after this element.
			SerializationUtilities.Skip(reader);
		}
		protected override void ReadElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			// Children known to the base serializer are expected before the ModelRoot's own
			// containers. A base child that appears after a container is reported by Read as
			// unexpected.
			base.ReadElements(serializationContext, element, reader);
			ModelRoot modelRoot = element as ModelRoot;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				ReadChildElements(serializationContext, modelRoot, reader);
			}
		}
		private static void ReadChildElements(SerializationContext serializationContext, ModelRoot element, XmlReader reader)
		{
			// Containers may appear in either order and more than once. Each occurrence adds to
			// the same collections on the root.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				switch (reader.LocalName)
				{
					case "Comments":
						// An empty container, such as a self-closed Comments tag, holds nothing
						// and is simply stepped over.
						if (reader.IsEmptyElement)
						{
							SerializationUtilities.Skip(reader);
						}
						else
						{
							// The reader enters the container, and the helper reads children until
							// it meets a non-element node such as the end tag. Skip then leaves
							// the container.
							SerializationUtilities.SkipToFirstChild(reader);
							ReadModelRootHasCommentsInstances(serializationContext, element, reader);
							SerializationUtilities.Skip(reader);
						}
						// continue keeps scanning siblings. Any other tag reaches the break below
						// and is left for Read to report as unexpected.
						continue;
					case "Types":
						if (reader.IsEmptyElement)
						{
							SerializationUtilities.Skip(reader);
						}
						else
						{
							SerializationUtilities.SkipToFirstChild(reader);
							ReadModelRootHasTypesInstances(serializationContext, element, reader);
							SerializationUtilities.Skip(reader);
						}
						continue;
				}
				break;
			}
		}
		/// <summary>
		/// Each child is accepted in one of two forms. The short form is the comment element
		/// itself; the long form is the relationship element. An element in neither form is
		/// skipped.
		/// </summary>
		private static void ReadModelRootHasCommentsInstances(SerializationContext serializationContext, ModelRoot element, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// A null result means the tag did not name a comment that could be created, and
				// the long-form link is tried next.
				DomainClassXmlSerializer elementNamedSerializer = serializationContext.Directory.GetSerializer(Comment.DomainClassId);
				Comment createdElement = elementNamedSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Comment;
				if (createdElement != null)
				{
					// Adding to Comments links the new comment to this root before its own content
					// is read.
					element.Comments.Add(createdElement);
					System.Guid classId = createdElement.GetDomainClass().Id;
					// The serializer is chosen by the created element's actual class, so a derived
					// comment reads its extra properties.
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(classId);
					serializer.Read(serializationContext, createdElement, reader);
				}
				else
				{
					System.Type commentsType = typeof(ModelRootHasComments);
					DomainRelationshipXmlSerializer relationshipSerializer;
					relationshipSerializer = serializationContext.Directory.GetSerializer(ModelRootHasComments.DomainClassId) as DomainRelationshipXmlSerializer;
					ModelRootHasComments commentLink = relationshipSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ModelRootHasComments;
					if (commentLink != null)
					{
						// A plain ModelRootHasComments link should have been written in short
						// form, so a message is added, but the link is still read. Derived link
						// types pass without a message.
						if (commentLink.GetType() == commentsType)
						{
							ClassDiagramsSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(ModelRootHasComments));
						}
						// The link's ModelRoot end is set from context, because the XML nests the
						// link inside the root rather than naming it.
						DomainRoleInfo.SetRolePlayer(commentLink, ModelRootHasComments.ModelRootDomainRoleId, element);
						DomainClassXmlSerializer xmlSerializer = serializationContext.Directory.GetSerializer(commentLink.GetDomainClass().Id);
						xmlSerializer.Read(serializationContext, commentLink, reader);
					}
					else
					{
						// An element that is neither a comment nor a comments link is skipped
						// silently.
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}
		/// <summary>
		/// This follows the same two-form scheme as the comments reader, applied to ModelType
		/// children and ModelRootHasTypes links.
		/// </summary>
		private static void ReadModelRootHasTypesInstances(SerializationContext serializationContext, ModelRoot element, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// A null result from this serializer sends the element to the long-form link
				// attempt below.
				DomainClassXmlSerializer elementNamedSerializer = serializationContext.Directory.GetSerializer(ModelType.DomainClassId);
				ModelType createdElement = elementNamedSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ModelType;
				if (createdElement != null)
				{
					element.Types.Add(createdElement);
					System.Guid classId = createdElement.GetDomainClass().Id;
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(classId);
					serializer.Read(serializationContext, createdElement, reader);
				}
				else
				{
					System.Type typesType = typeof(ModelRootHasTypes);
					DomainRelationshipXmlSerializer relationshipSerializer;
					relationshipSerializer = serializationContext.Directory.GetSerializer(ModelRootHasTypes.DomainClassId) as DomainRelationshipXmlSerializer;
					ModelRootHasTypes typeLink = relationshipSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ModelRootHasTypes;
					if (typeLink != null)
					{
						// A plain ModelRootHasTypes link written in long form is still accepted
						// after the message is added.
						if (typeLink.GetType() == typesType)
						{
							ClassDiagramsSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(ModelRootHasTypes));
						}
						DomainRoleInfo.SetRolePlayer(typeLink, ModelRootHasTypes.ModelRootDomainRoleId, element);
						DomainClassXmlSerializer xmlSerializer = serializationContext.Directory.GetSerializer(typeLink.GetDomainClass().Id);
						xmlSerializer.Read(serializationContext, typeLink, reader);
					}
					else
					{
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		/// <summary>
		/// Check whether the current reader element is one that this serializer is capable of processing.
		/// If so create the element and add it into the store in the context Partition.
		/// </summary>
		/// <param name="serializationContext"></param>
		/// <param name="reader"></param>
		/// <param name="partition">Partition that will be the new element's partition.</param>
		/// <returns>Root element or null</returns>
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
			// Null is returned when the result has already failed, the reader is not on an
			// element, or the tag matches neither ModelRoot nor a registered descendant.
			ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string tag = reader.LocalName;
				// String.Compare with CurrentCulture is case-sensitive, so a tag written as
				// modelroot is not matched.
				if (String.Compare(tag, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built on the first unmatched tag from the partition's domain
					// data directory. It is then reused for every later call on this serializer
					// instance.
					if (derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo instanceClass;
					if (derivedClasses.TryGetValue(tag, out instanceClass) && instanceClass != null)
					{
						// The descendant's own serializer creates the instance, so the element
						// gets the derived class rather than ModelRoot.
						ModelRootSerializer derivedSerializer = serializationContext.Directory.GetSerializer(instanceClass.Id) as ModelRootSerializer;
						element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// The new root is created empty in the given partition. Read fills in its properties
			// and children afterwards.
			return new ModelRoot(partition);
		}
		/// <summary>
		/// Maps the XML tag of each concrete descendant of ModelRoot to its class info. It stays
		/// null until TryCreateInstance first needs it.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo info = domainDataDirectory.GetDomainClass(ModelRoot.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> derivedTypes = info.AllDescendants;
			if (derivedTypes != null)
			{
				foreach (DomainClassInfo derivedType in derivedTypes)
				{
					Type classType = derivedType.ImplementationClass;
					// Abstract classes cannot be instantiated, so their tags are left out.
					// Descendants without a serializer or with an empty tag are left out too.
					if (!classType.IsAbstract)
					{
						DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedType.Id);
						if (derivedSerializer != null)
						{
							string derivedTag = derivedSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(derivedTag))
							{
								// Dictionary.Add throws ArgumentException if two descendants share
								// the same tag.
								derivedClasses.Add(derivedTag, derivedType);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Maps the moniker tag of each descendant of ModelRoot to its class info, and it is built
		/// lazily in the same way. Abstract descendants are included here.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Attempts to create a moniker reference from the passed XmlReader.
		/// </summary>
		/// <param name="serializationContext"></param>
		/// <param name="reader"></param>
		/// <param name="sourceRolePlayer">Element serving as the source role player for the relationship.</param>
		/// <param name="partition"></param>
		/// <returns>Returns the correctly derived Moniker instance or null.</returns>
		public override Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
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
			Microsoft.VisualStudio.Modeling.Moniker result = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string text = reader.LocalName;
				// The ModelRootMoniker tag is handled directly. Other tags are looked up among
				// descendants, and null is returned when none matches.
				if (String.Compare(text, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					result = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo = null;
					if (this.derivedClassMonikers.TryGetValue(text, out domainClassInfo) && domainClassInfo != null)
					{
						ModelRootSerializer modelRootSerializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as ModelRootSerializer;
						result = modelRootSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return result;
		}
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// The attribute value is unescaped before use. A missing or empty Name is reported and
			// yields no moniker.
			string str = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			if (String.IsNullOrEmpty(str))
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			// The serializer for the relationship being read supplies the monikerizing logic, so
			// the same reference text can be interpreted per relationship.
			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			// The moniker is built for a ModelRoot target in the partition's store from the name
			// text.
			Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, ModelRoot.DomainClassId, str, partition.Store);
			// Location, line and column let a later resolution failure point back at this tag.
			// Line and column stay unset when the reader offers no line information.
			moniker.Location = serializationContext.Location;
			IXmlLineInfo info = reader as IXmlLineInfo;
			if (info != null)
			{
				moniker.Line = info.LineNumber;
				moniker.Column = info.LinePosition;
			}
			return moniker;
		}
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo info = domainDataDirectory.GetDomainClass(ModelRoot.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> derivedTypes = info.AllDescendants;
			if (derivedTypes != null)
			{
				foreach (DomainClassInfo derivedType in derivedTypes)
				{
					DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedType.Id);
					if (derivedSerializer != null)
					{
						string derivedTag = derivedSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(derivedTag))
						{
							derivedClassMonikers.Add(derivedTag, derivedType);
						}
					}
				}
			}
		}

		#endregion

		#region Write

		/// <summary>
		/// Write a Xml moniker tag. [IsRequired]
		/// The Xml moniker will be read later and then resolved in the ModelRoot after
		/// the complete serialization file has been read.
		/// This method will be called with an Element that needs to be monikerized.
		/// </summary>
		/// <param name="serializationContext"></param>
		/// <param name="element"></param>
		/// <param name="writer"></param>
		/// <param name="sourceRolePlayer"></param>
		/// <param name="relSerializer"></param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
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
			// The reference text comes from the relationship serializer. The tag and attribute
			// written here are the ones TryCreateMonikerInstance and CreateMonikerInstance read
			// back.
			string qualifiedName = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			writer.WriteStartElement(MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, qualifiedName);
			writer.WriteEndElement();
		}

		#endregion

		#region Write

		/// <summary>
		/// Writes root element, with namespace and DSL tool version.
		/// </summary>
		/// <param name="serializationContext"></param>
		/// <param name="element"></param>
		/// <param name="writer"></param>
		/// <param name="rootElementSettings"></param>
		public override void  Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, RootElementSettings rootElementSettings)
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
			// Without settings, or with an empty namespace, the root is written with no namespace.
			// ReadRootElement then reads such a file without schema validation.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(XmlTagName);
			}
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Child elements are skipped once writing attributes has failed. The end tag below is
			// still written so the XML stays well formed.
			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// Base-class children are written before the containers, which is the order
			// ReadElements expects.
			base.WriteElements(serializationContext, element, writer);
			ModelRoot modelRoot = element as ModelRoot;
			if (!serializationContext.Result.Failed)
			{
				WriteChildElements(serializationContext, modelRoot, writer);
			}
		}
		private static void WriteChildElements(SerializationContext serializationContext, ModelRoot element, XmlWriter writer)
		{
			IList<ModelRootHasComments> elementsToWrite;

			// There is a Comments container.
			elementsToWrite = ModelRootHasComments.GetLinksToComments(element);
			// A root with no comments gets no Comments container at all, and the reader accepts
			// its absence.
			if (!serializationContext.Result.Failed && elementsToWrite.Count > 0)
			{
				writer.WriteStartElement("Comments");
				System.Type commentsType = typeof(ModelRootHasComments);
				foreach (ModelRootHasComments link in elementsToWrite)
				{
					// Writing stops at the first failure, but the container is still closed below.
					if (serializationContext.Result.Failed)
					{
						break;
					}
					// A derived link type is written as the link element, in long form. A plain
					// ModelRootHasComments link is written as the comment alone, in short form,
					// which the reader accepts without a message.
					if (link.GetType() != commentsType)
					{
						// Serialize derived type.
						DomainClassXmlSerializer derivedElementSerializer = serializationContext.Directory.GetSerializer(link.GetDomainClass().Id);
						derivedElementSerializer.Write(serializationContext, link, writer);
					}
					else
					{
						ModelElement comment = link.Comment;
						DomainClassXmlSerializer commentSerializer = serializationContext.Directory.GetSerializer(comment.GetDomainClass().Id);
						commentSerializer.Write(serializationContext, comment, writer);
					}
				}
				writer.WriteEndElement();
			}
			// There is a Types container.
			IList<ModelRootHasTypes> typesToWrite = ModelRootHasTypes.GetLinksToTypes(element);
			// Types are written after Comments under the same rules. The reader would accept the
			// two containers in either order.
			if (!serializationContext.Result.Failed && typesToWrite.Count > 0)
			{
				writer.WriteStartElement("Types");
				System.Type typesType = typeof(ModelRootHasTypes);
				foreach (ModelRootHasTypes link in typesToWrite)
				{
					if (serializationContext.Result.Failed)
					{
						break;
					}
					// The same short-form and long-form choice as for comments applies to type
					// links.
					if (link.GetType() != typesType)
					{
						// Serialize derived type.
						DomainClassXmlSerializer derivedElementSerializer = serializationContext.Directory.GetSerializer(link.GetDomainClass().Id);
						derivedElementSerializer.Write(serializationContext, link, writer);
					}
					else
					{
						ModelElement modelType = link.Type;
						DomainClassXmlSerializer typeSerializer = serializationContext.Directory.GetSerializer(modelType.GetDomainClass().Id);
						typeSerializer.Write(serializationContext, modelType, writer);
					}
				}
				writer.WriteEndElement();
			}
		}

		#endregion

		#region QualifiedName
		/// <summary>
		/// Calculate the qualified name of the element. [IsCustom]
		/// </summary>
		/// <param name="directory">Serializer directory</param>
		/// <param name="element">Element that will be monikerized.</param>
		/// <returns>Fully qualified name</returns>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if (directory == null)
			{
				throw new System.ArgumentNullException("directory");
			}

			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			// The qualified name is the embedding parent's qualified name, if there is one,
			// followed by this root's Name.
			ModelRoot modelRoot = element as ModelRoot;
			string rootName = modelRoot.Name;
			string qualifiedNamePrefix = null;

			ModelElement embeddingModelElement = DomainClassInfo.FindEmbeddingElement(modelRoot);
			if (embeddingModelElement != null)
			{
				// Get the serializer for the parent
				DomainClassXmlSerializer serializer = directory.GetSerializer(embeddingModelElement.GetDomainClass().Id);

				// Parent's moniker
				qualifiedNamePrefix = serializer.CalculateQualifiedName(directory, embeddingModelElement);
			}
			// Add our root name
			if (string.IsNullOrEmpty(qualifiedNamePrefix))
			{
				// With no parent, or an empty parent name, the result is a rooted path. For
				// example, Name Sales yields /Sales.
				return string.Format(CultureInfo.CurrentCulture, @"/{0}", rootName);
			}
			else if (SimpleMonikerResolver.IsFullyQualified(qualifiedNamePrefix))
			{
				// A prefix that the resolver reports as fully qualified is used as is. For
				// example, /Pkg with Sales yields /Pkg/Sales.
				return string.Format(CultureInfo.CurrentCulture, @"{0}/{1}", qualifiedNamePrefix, rootName);
			}
			else
			{
				// Otherwise a leading slash is added. For example, Pkg with Sales also yields
				// /Pkg/Sales.
				return string.Format(CultureInfo.CurrentCulture, @"/{0}/{1}", qualifiedNamePrefix, rootName);
			}
		}

		#endregion

		#region GetMonikerQualifier
		/// <summary>
		/// Based upon the monikerized element, find the name of the XML that will not require repetition.
		/// </summary>
		/// <returns>String containing the minimum information required to distinguish a moniker. [IsCustom]</returns>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}

			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			ModelRoot modelRoot = element as ModelRoot;

			// moniker is just the name of embedding element.
			ModelElement embeddingModelElement = DomainClassInfo.FindEmbeddingElement(modelRoot);
			// The qualifier is taken from the embedding parent's serializer. A root with no
			// embedding parent has an empty qualifier.
			if (embeddingModelElement != null)
			{
				// Get the serializer for the parent.
				DomainClassXmlSerializer serializer = directory.GetSerializer(embeddingModelElement.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, embeddingModelElement);
			}
			return string.Empty;
		}

		#endregion

		#region Nested classes

		#region ClassDiagramsSerializationBehaviorSchemaValidationCallback

		/// <summary>
		/// Extra state for processing validation messages.
		/// </summary>
		private sealed class ClassDiagramsSerializationBehaviorSchemaValidationCallback
		{
			/// <summary>Create with the required state.</summary>
			/// <param name="serializationContext">Required to place messages.</param>
			internal ClassDiagramsSerializationBehaviorSchemaValidationCallback(SerializationContext serializationContext)
			{
				// The context may be null, and Handler then ignores every validation event.
				this.serializationContext = serializationContext;
			}

			/// <summary>Supply the reader when about to read.</summary>
			internal XmlReader Reader { [System.Diagnostics.DebuggerStepThrough] set { reader = value; } }

			/// <summary>Handle validation messages.</summary>
			internal void Handler(object sender, ValidationEventArgs e)
			{
				// The reader field is whatever ReadRootElement assigned through Reader just before
				// reading began.
				if (serializationContext != null)
				{
					// The event's message, together with the reader's current position, is added
					// to the context as a schema-validation message.
					ClassDiagramsSerializationBehaviorSerializationMessages.SchemaValidationError(this.serializationContext, this.reader, e.Message);
				}
			}

			/// <summary>Required cached state.</summary>
			private SerializationContext serializationContext;

			/// <summary>Required cached state.</summary>
			private XmlReader reader;
		}

		#endregion

		#endregion // Nested classes

		#endregion //Custom code
	}
}
