/*
 * Loads and saves a class-diagram model and its diagram as XML, using one serializer directory
 * built from two serialization behaviors. A load reads the model in its own transaction. It then
 * reads the diagram in a second transaction, attaches it to the model and fixes it up. Before each
 * read, the store's moniker resolvers are pointed at that read's SerializationContext, so
 * unresolved references are reported into the shared SerializationResult. A save serializes both
 * roots into memory and writes the files only if nothing failed. The behavior class maps each
 * domain class to its serializer by DomainObjectId, the resolver names elements through those
 * serializers, and the messages class formats resource texts into the result.
 */
namespace dorbevo.Modelling.ClassDiagrams
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using System.Text;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using Microsoft.VisualStudio.Modeling.Validation;

	/// <summary>
	/// Loads and saves a class-diagram model file and its diagram file (&lt;model file&gt;.diagram).
	/// A file that does not exist yet (or is empty) gives a new model and diagram. Every message of
	/// a load or save goes into the SerializationResult passed in.
	/// </summary>
	public partial class ClassDiagramsSerializationHelper
	{
		/// <summary>
		/// Shared instance; its Directory is built on first use and then reused by every call
		/// through it.
		/// </summary>
		private static readonly ClassDiagramsSerializationHelper instance = new ClassDiagramsSerializationHelper();
		public static ClassDiagramsSerializationHelper Instance { get { return instance; } }

		#region Load
		/// <summary>
		/// Loads the model, then its diagram (diagramFileName, or modelFileName + ".diagram" when
		/// null); a missing diagram file gives a new diagram of the model. The diagram is not read
		/// when the model failed to load; a diagram that fails to load is dropped. The diagram is
		/// the model's presentation: PresentationViewsSubject.GetPresentation(model).
		/// </summary>
		public virtual ModelRoot LoadModelAndDiagram(SerializationResult serializationResult, Store store, string modelFileName, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			// Only null takes the default, so "shop.classes" gives "shop.classes.diagram"; an
			// empty string is kept as it is.
			diagramFileName = diagramFileName ?? modelFileName + ".diagram";
			bool read;
			// read comes back false when the model file is missing or holds 5 bytes or fewer, and
			// ReadModel then makes a new ModelRoot.
			ModelRoot modelRoot = this.ReadModel(serializationResult, store.DefaultPartition, modelFileName, schemaResolver, out read);
			// After a model failure the root returned may be null or partly read, and no diagram
			// is read or made.
			if (serializationResult.Failed)
			{
				return modelRoot;
			}
			// One outer transaction spans the read, the attach and the fixup, so a failure rolls
			// back every diagram change together.
			using (Transaction transaction = store.TransactionManager.BeginTransaction("Load Diagram from " + diagramFileName, true))
			{
				// A context of its own makes messages name the diagram file, while they still go
				// into the same result as the model's.
				SerializationContext serializationContext = new SerializationContext(this.Directory, diagramFileName, serializationResult);
				// Retargets the resolvers from the model's context to this one, so references the
				// diagram leaves unresolved are reported against it.
				this.SetupMonikerResolver(serializationContext, store);
				ClassDiagramsDiagram diagram = null;
				// A missing or near-empty diagram file is not read; diagram stays null and a new
				// one is made below.
				if (HasContent(diagramFileName))
				{
					// The commit of this inner transaction resolves the shapes' subjects.
					using (Transaction reading = store.TransactionManager.BeginTransaction("Read " + diagramFileName, true))
					{
						// ReadRoot has already added an error when no root element could be
						// created; the cast gives null for any other class.
						diagram = this.ReadRoot(serializationContext, store.DefaultPartition, diagramFileName, ClassDiagramsDiagram.DomainClassId, schemaResolver) as ClassDiagramsDiagram;
						reading.Commit();
					}
				}
				// Model failures returned earlier, so a failure here comes from the diagram. Only
				// the diagram is rolled back; the model's own transaction has already committed.
				if (serializationResult.Failed)
				{
					transaction.Rollback();
				}
				else
				{
					// Reached with null when there was no diagram file, so the model gets a fresh
					// diagram.
					diagram = diagram ?? new ClassDiagramsDiagram(store.DefaultPartition);
					// This makes the diagram the model's presentation, which
					// PresentationViewsSubject.GetPresentation(model) then returns.
					diagram.ModelElement = modelRoot;
					// Shapes for the elements that have none, connectors connected to their ends.
					diagram.PostDeserialization(true);
					transaction.Commit();
				}
			}
			// A new model made for a missing file is not validated; Validate also skips when the
			// diagram failed or there is no controller.
			if (read)
			{
				Validate(serializationResult, store, validationController);
			}
			// The model is returned even when its diagram was dropped.
			return modelRoot;
		}

		private ModelRoot ReadModel(SerializationResult serializationResult, Partition partition, string fileName, ISchemaResolver schemaResolver, out bool read)
		{
			// Decided before the transaction opens; the caller uses it to decide whether to
			// validate.
			read = HasContent(fileName);
			ModelRoot modelRoot = null;
			using (Transaction transaction = partition.Store.TransactionManager.BeginTransaction("Load Model from " + fileName, true))
			{
				SerializationContext serializationContext = new SerializationContext(this.Directory, fileName, serializationResult);
				this.SetupMonikerResolver(serializationContext, partition.Store);
				if (read)
				{
					modelRoot = this.ReadRoot(serializationContext, partition, fileName, ModelRoot.DomainClassId, schemaResolver) as ModelRoot;
				}
				// A new root is made only when nothing was read and nothing failed. A file that
				// failed to read gives null, or the partly read root, and never a blank model.
				if (modelRoot == null && !serializationResult.Failed)
				{
					// A new model is named after its file: "shop.classes" gives "shop".
					modelRoot = new ModelRoot(partition);
					// Only the last extension is stripped, so "a.b.classes" gives "a.b".
					modelRoot.Name = Path.GetFileNameWithoutExtension(fileName);
				}
				// The transaction commits even after a failed read, so a partly read model stays
				// in the store.
				transaction.Commit();
			}
			return modelRoot;
		}

		/// <summary>A file shorter than a root tag ("&lt;a/&gt;") counts as a new one.</summary>
		private static bool HasContent(string fileName)
		{
			// The limit is exclusive: a 5-byte file counts as new and a 6-byte file is read.
			return File.Exists(fileName) && new FileInfo(fileName).Length > 5;
		}

		/// <summary>Reads a file's root element with the serializer of the expected class.</summary>
		private ModelElement ReadRoot(SerializationContext serializationContext, Partition partition, string fileName, Guid rootClassId, ISchemaResolver schemaResolver)
		{
			ModelElement root = null;
			// The serializer of the class the caller expects; it decides whether the file's root
			// tag is acceptable.
			DomainClassXmlSerializer rootSerializer = this.Directory.GetSerializer(rootClassId);
			try
			{
				using (XmlReader reader = XmlReader.Create(fileName))
				{
					// Skips the XML declaration, comments and whitespace, so the reader sits on
					// the root element.
					reader.MoveToContent();
					root = rootSerializer.TryCreateInstance(serializationContext, reader, partition);
					if (root == null)
					{
						// The error names the tag found and the tag expected, and carries the
						// reader's line and position.
						SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, string.Format(CultureInfo.CurrentCulture, ClassDiagramsDomainModel.SingletonResourceManager.GetString("UnexpectedRootElement"), reader.LocalName, rootSerializer.XmlTagName), reader as IXmlLineInfo);
					}
					else
					{
						// Uses the serializer of the instance's actual class, which may be more
						// derived than rootClassId's class.
						this.Directory.GetSerializer(root.GetDomainClass().Id).ReadRootElement(serializationContext, root, reader, schemaResolver);
					}
				}
			}
			catch (XmlException ex)
			{
				// Only malformed XML is caught here; other exceptions, such as I/O errors, reach
				// the caller. A partly built root is still returned along with the error.
				SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, ex);
			}
			return root;
		}

		/// <summary>The Load and Open validation of the store; its errors and warnings go into the result.</summary>
		private static void Validate(SerializationResult serializationResult, Store store, ValidationController validationController)
		{
			if (serializationResult.Failed || validationController == null)
			{
				return;
			}
			// The Load and Open categories run together in one pass.
			validationController.Validate(store, ValidationCategories.Load | ValidationCategories.Open);
			foreach (ValidationMessage message in validationController.ValidationMessages)
			{
				SerializationUtilities.AddValidationMessage(serializationResult, message);
			}
		}
		#endregion

		#region Save
		/// <summary>
		/// Writes the model file and the diagram file (modelFileName + ".diagram" when
		/// diagramFileName is null); neither is written when the result has an error.
		/// </summary>
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, ModelRoot modelRoot, string modelFileName, ClassDiagramsDiagram diagram, string diagramFileName)
		{
			diagramFileName = diagramFileName ?? modelFileName + ".diagram";
			// The model is serialized first; if it fails, the diagram's Serialize returns null at
			// once.
			byte[] modelBytes = this.Serialize(serializationResult, modelRoot, modelFileName);
			byte[] diagramBytes = this.Serialize(serializationResult, diagram, diagramFileName);
			// Neither file is touched until both have been serialized in memory.
			if (!serializationResult.Failed)
			{
				File.WriteAllBytes(modelFileName, modelBytes);
				File.WriteAllBytes(diagramFileName, diagramBytes);
			}
		}

		private byte[] Serialize(SerializationResult serializationResult, ModelElement root, string fileName)
		{
			if (serializationResult.Failed)
			{
				return null;
			}
			SerializationContext serializationContext = new SerializationContext(this.Directory, fileName, serializationResult);
			using (MemoryStream stream = new MemoryStream())
			{
				// The encoding has no byte order mark, and the output is indented.
				using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) }))
				{
					this.Directory.GetSerializer(root.GetDomainClass().Id).WriteRootElement(serializationContext, root, writer);
				}
				// Runs after the writer's using block has disposed it, so all buffered output is
				// already in the stream.
				return stream.ToArray();
			}
		}
		#endregion

		#region Directory and monikers
		private DomainXmlSerializerDirectory directory;
		/// <summary>
		/// Virtual, so a subclass can supply another directory. The core design-surface behavior is
		/// added before the class-diagram one.
		/// </summary>
		protected virtual DomainXmlSerializerDirectory Directory
		{
			get
			{
				if (this.directory == null)
				{
					this.directory = new DomainXmlSerializerDirectory();
					this.directory.AddBehavior(CoreDesignSurfaceSerializationBehavior.Instance);
					this.directory.AddBehavior(ClassDiagramsSerializationBehavior.Instance);
				}
				return this.directory;
			}
		}

		/// <summary>
		/// A fresh map from domain model id to its resolver on every call; the caller clears it.
		/// </summary>
		public IDictionary<Guid, IMonikerResolver> GetMonikerResolvers(Store store)
		{
			// Creates new resolvers on every call; SetupMonikerResolver keeps only those the store
			// lacks and discards the rest.
			return new Dictionary<Guid, IMonikerResolver>
			{
				{ CoreDesignSurfaceDomainModel.DomainModelId, new CoreDesignSurfaceSerializationBehaviorMonikerResolver(store, this.Directory) },
				{ ClassDiagramsDomainModel.DomainModelId, new ClassDiagramsSerializationBehaviorMonikerResolver(store, this.Directory) },
			};
		}

		/// <summary>
		/// Gives the store a resolver for each domain model that has none yet, and points them at
		/// this load's context, so that references left unresolved are reported into its result.
		/// </summary>
		protected virtual void SetupMonikerResolver(SerializationContext serializationContext, Store store)
		{
			foreach (KeyValuePair<Guid, IMonikerResolver> entry in this.GetMonikerResolvers(store))
			{
				// A resolver the store already has is kept, so the one added on the first load
				// serves later loads; only its context changes.
				IMonikerResolver resolver = store.FindMonikerResolver(entry.Key);
				if (resolver == null)
				{
					store.AddMonikerResolver(entry.Key, resolver = entry.Value);
				}
				// Only SimpleMonikerResolver instances carry a context to retarget.
				SimpleMonikerResolver simpleResolver = resolver as SimpleMonikerResolver;
				if (simpleResolver != null)
				{
					simpleResolver.SerializationContext = serializationContext;
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// The serializers of the class-diagram domain model, one per class, relationship, shape and connector.
	/// </summary>
	public sealed class ClassDiagramsSerializationBehavior : DomainXmlSerializationBehavior
	{
		/// <summary>
		/// The private constructor leaves Instance as the only object of this class.
		/// </summary>
		private ClassDiagramsSerializationBehavior() { }
		public static readonly ClassDiagramsSerializationBehavior Instance = new ClassDiagramsSerializationBehavior();

		/// <summary>
		/// Each row pairs a domain class (column 0) with its serializer type (column 1).
		/// </summary>
		private static readonly Type[,] serializerTypes =
		{
			{ typeof(NamedElement), typeof(NamedElementSerializer) },
			{ typeof(ModelRoot), typeof(ModelRootSerializer) },
			{ typeof(ModelType), typeof(ModelTypeSerializer) },
			{ typeof(ModelClass), typeof(ModelClassSerializer) },
			{ typeof(ModelInterface), typeof(ModelInterfaceSerializer) },
			{ typeof(MultipleAssociation), typeof(MultipleAssociationSerializer) },
			{ typeof(ClassModelElement), typeof(ClassModelElementSerializer) },
			{ typeof(ModelAttribute), typeof(ModelAttributeSerializer) },
			{ typeof(Operation), typeof(OperationSerializer) },
			{ typeof(ClassOperation), typeof(ClassOperationSerializer) },
			{ typeof(InterfaceOperation), typeof(InterfaceOperationSerializer) },
			{ typeof(Comment), typeof(CommentSerializer) },
			{ typeof(Association), typeof(AssociationSerializer) },
			{ typeof(ClassHasAttributes), typeof(ClassHasAttributesSerializer) },
			{ typeof(ClassHasOperations), typeof(ClassHasOperationsSerializer) },
			{ typeof(ModelRootHasComments), typeof(ModelRootHasCommentsSerializer) },
			{ typeof(ModelRootHasTypes), typeof(ModelRootHasTypesSerializer) },
			{ typeof(Generalization), typeof(GeneralizationSerializer) },
			{ typeof(InterfaceHasOperation), typeof(InterfaceHasOperationSerializer) },
			{ typeof(MultipleAssociationRole), typeof(MultipleAssociationRoleSerializer) },
			{ typeof(AssociationClassRelationship), typeof(AssociationClassRelationshipSerializer) },
			{ typeof(CommentsReferenceTypes), typeof(CommentsReferenceTypesSerializer) },
			{ typeof(Implementation), typeof(ImplementationSerializer) },
			{ typeof(ClassDiagramsDiagram), typeof(ClassDiagramsDiagramSerializer) },
			{ typeof(ClassShape), typeof(ClassShapeSerializer) },
			{ typeof(InterfaceShape), typeof(InterfaceShapeSerializer) },
			{ typeof(CommentBoxShape), typeof(CommentBoxShapeSerializer) },
			{ typeof(MultipleAssociationShape), typeof(MultipleAssociationShapeSerializer) },
			{ typeof(AssociationConnector), typeof(AssociationConnectorSerializer) },
			{ typeof(MultipleAssociationRoleConnector), typeof(MultipleAssociationRoleConnectorSerializer) },
			{ typeof(AssociationClassConnector), typeof(AssociationClassConnectorSerializer) },
			{ typeof(GeneralizationConnector), typeof(GeneralizationConnectorSerializer) },
			{ typeof(ImplementationConnector), typeof(ImplementationConnectorSerializer) },
			{ typeof(CommentConnector), typeof(CommentConnectorSerializer) },
		};

		public override ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> AllSerializers
		{
			get
			{
				// Builds a new list on every get. Row 0, for example, becomes an entry pairing
				// NamedElement's DomainObjectId with NamedElementSerializer.
				return Enumerable.Range(0, serializerTypes.GetLength(0))
					.Select(i => new DomainXmlSerializerDirectoryEntry(DomainObjectIdOf(serializerTypes[i, 0]), serializerTypes[i, 1]))
					.ToList().AsReadOnly();
			}
		}

		private static Guid DomainObjectIdOf(Type type)
		{
			// Reads only an attribute declared on the type itself (inherit is false). Every type
			// in the table must carry one, or the cast gives null and reading Id throws.
			return ((DomainObjectIdAttribute)Attribute.GetCustomAttribute(type, typeof(DomainObjectIdAttribute), false)).Id;
		}
	}

	/// <summary>
	/// Knows the elements of the class-diagram model by the qualified names their serializers give
	/// ("/Root/Class", "/Root/Class/Attribute"; links and comments by Id).
	/// </summary>
	public class ClassDiagramsSerializationBehaviorMonikerResolver : SimpleMonikerResolver
	{
		private readonly DomainXmlSerializerDirectory directory;

		public ClassDiagramsSerializationBehaviorMonikerResolver(Store store, DomainXmlSerializerDirectory directory)
			: base(store)
		{
			// The helper's directory, so names come from the same serializers used for reading and
			// writing.
			this.directory = directory;
		}

		protected override bool CanBeMonikerized(DomainClassInfo domainClassInfo)
		{
			DomainClassXmlSerializer serializer = this.directory.GetSerializer(domainClassInfo.Id);
			// Classes with no serializer, or whose serializer has no moniker tag, cannot be
			// referred to by moniker.
			return serializer != null && !string.IsNullOrEmpty(serializer.MonikerTagName);
		}

		protected override string CalculateQualifiedName(ModelElement element)
		{
			// The element's own serializer builds the name, for example "/Root/Class" for a class.
			return this.directory.GetSerializer(element.GetDomainClass().Id).CalculateQualifiedName(this.directory, element);
		}
	}

	/// <summary>
	/// The messages the serializers report into the serialization result, with texts from the
	/// domain model's resources: warnings for what is skipped or ignored, errors for what makes
	/// the file unreadable.
	/// </summary>
	public static class ClassDiagramsSerializationBehaviorSerializationMessages
	{
		private static void Add(SerializationContext serializationContext, XmlReader reader, SerializationMessageKind kind, string key, params object[] args)
		{
			// A key with no resource text becomes its own format, so "NoSchema" is reported as the
			// bare text "NoSchema".
			string format = ClassDiagramsDomainModel.SingletonResourceManager.GetString(key) ?? key;
			SerializationUtilities.AddMessage(serializationContext, kind, string.Format(CultureInfo.CurrentCulture, format, args), reader as IXmlLineInfo);
		}

		public static void AmbiguousSchema(SerializationContext serializationContext, XmlReader reader, string targetNamespace, string schemaPath)
		{
			Add(serializationContext, reader, SerializationMessageKind.Warning, "AmbiguousSchema", targetNamespace, schemaPath);
		}

		public static void CannotMonikerizeElement(SerializationContext serializationContext, string domainClassName)
		{
			// No reader, so the message carries no line information.
			Add(serializationContext, null, SerializationMessageKind.Error, "CannotMonikerizeElement", domainClassName);
		}

		public static void DanglingRelationship(SerializationContext serializationContext, XmlReader reader, string relationshipType)
		{
			Add(serializationContext, reader, SerializationMessageKind.Error, "DanglingRelationship", relationshipType);
		}

		public static void ExpectingFullFormRelationship(SerializationContext serializationContext, XmlReader reader, Type relationshipType)
		{
			// Arguments are positional: {0} is the element name read, {1} the relationship type
			// name.
			Add(serializationContext, reader, SerializationMessageKind.Warning, "ExpectingFullFormRelationship", reader.Name, relationshipType.Name);
		}

		public static void ExpectingShortFormRelationship(SerializationContext serializationContext, XmlReader reader, Type relationshipType)
		{
			Add(serializationContext, reader, SerializationMessageKind.Warning, "ExpectingShortFormRelationship", relationshipType.Name);
		}

		public static void IgnoredPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value)
		{
			// The order is value, property name, property type name, matching {0}, {1} and {2} in
			// the resource text.
			Add(serializationContext, reader, SerializationMessageKind.Warning, "IgnoredPropertyValue", value, propertyName, propertyType.Name);
		}

		public static void InvalidPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value)
		{
			Add(serializationContext, reader, SerializationMessageKind.Error, "InvalidPropertyValue", value, propertyName, propertyType.Name);
		}

		public static void MissingId(SerializationContext serializationContext, XmlReader reader, Guid newId)
		{
			// "D" gives the 32 hex digits in hyphenated groups.
			Add(serializationContext, reader, SerializationMessageKind.Warning, "MissingId", newId.ToString("D", CultureInfo.CurrentCulture));
		}

		public static void MissingMoniker(SerializationContext serializationContext, XmlReader reader, string monikerAttributeName)
		{
			Add(serializationContext, reader, SerializationMessageKind.Error, "MissingMoniker", monikerAttributeName);
		}

		public static void NoSchema(SerializationContext serializationContext, XmlReader reader, string targetNamespace)
		{
			Add(serializationContext, reader, SerializationMessageKind.Warning, "NoSchema", targetNamespace);
		}

		/// <summary>The schema validator's own (already localized) text.</summary>
		public static void SchemaValidationError(SerializationContext serializationContext, XmlReader reader, string message)
		{
			// Not looked up in the resources, and reported as a warning rather than an error.
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, message, reader as IXmlLineInfo);
		}

		public static void UnexpectedXmlElement(SerializationContext serializationContext, XmlReader reader)
		{
			Add(serializationContext, reader, SerializationMessageKind.Warning, "UnexpectedXmlElement", reader.Name);
		}

		public static void VersionMismatch(SerializationContext serializationContext, XmlReader reader, Version expectedVersion, Version actualVersion)
		{
			// ToString(4) needs all four version components to be set, or it throws; the actual
			// version comes before the expected one.
			Add(serializationContext, reader, SerializationMessageKind.Error, "VersionMismatch", actualVersion.ToString(4), expectedVersion.ToString(4));
		}
	}
}
