using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;

namespace dratenix.Dsl
{
	/// <summary>
	/// Loads and saves a dratenix model file and its diagram file (&lt;model file&gt;.diagram). A
	/// file that does not exist yet gives a new empty model and diagram. Every message of a load
	/// or save goes into the SerializationResult passed in.
	/// </summary>
	public partial class dratenixSerializationHelper
	{
		private static readonly dratenixSerializationHelper instance = new dratenixSerializationHelper();
		public static dratenixSerializationHelper Instance { get { return instance; } }

		#region Load
		/// <summary>
		/// Loads the model, then its diagram (diagramFileName, or modelFileName + ".diagram" when
		/// null); a missing diagram file gives a new diagram of the model. The diagram is not read
		/// when the model failed to load; a diagram that fails to load is dropped. The diagram is
		/// the model's presentation: PresentationViewsSubject.GetPresentation(model).
		/// </summary>
		public virtual PersistentObjectModel LoadModelAndDiagram(SerializationResult serializationResult, Store store, string modelFileName, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			diagramFileName = diagramFileName ?? modelFileName + ".diagram";
			bool read;
			PersistentObjectModel modelRoot = this.ReadModel(serializationResult, store.DefaultPartition, modelFileName, schemaResolver, out read);
			if (serializationResult.Failed)
			{
				return modelRoot;
			}
			using (Transaction transaction = store.TransactionManager.BeginTransaction("Load Diagram from " + diagramFileName, true))
			{
				SerializationContext serializationContext = new SerializationContext(this.Directory, diagramFileName, serializationResult);
				this.SetupMonikerResolver(serializationContext, store);
				dratenixDiagram diagram = null;
				if (HasContent(diagramFileName))
				{
					// The commit of this inner transaction resolves the shapes' subjects.
					using (Transaction reading = store.TransactionManager.BeginTransaction("Read " + diagramFileName, true))
					{
						diagram = this.ReadRoot(serializationContext, store.DefaultPartition, diagramFileName, dratenixDiagram.DomainClassId, schemaResolver) as dratenixDiagram;
						reading.Commit();
					}
				}
				if (serializationResult.Failed)
				{
					transaction.Rollback();
				}
				else
				{
					diagram = diagram ?? this.CreateDiagramHelper(store.DefaultPartition, modelRoot);
					diagram.ModelElement = modelRoot;
					// Shapes for the elements that have none, connectors connected to their ends.
					diagram.PostDeserialization(true);
					transaction.Commit();
				}
			}
			if (read)
			{
				Validate(serializationResult, store, validationController);
			}
			return modelRoot;
		}

		private PersistentObjectModel ReadModel(SerializationResult serializationResult, Partition partition, string fileName, ISchemaResolver schemaResolver, out bool read)
		{
			read = HasContent(fileName);
			PersistentObjectModel modelRoot = null;
			using (Transaction transaction = partition.Store.TransactionManager.BeginTransaction("Load Model from " + fileName, true))
			{
				SerializationContext serializationContext = new SerializationContext(this.Directory, fileName, serializationResult);
				this.SetupMonikerResolver(serializationContext, partition.Store);
				if (read)
				{
					modelRoot = this.ReadRoot(serializationContext, partition, fileName, PersistentObjectModel.DomainClassId, schemaResolver) as PersistentObjectModel;
				}
				if (modelRoot == null && !serializationResult.Failed)
				{
					// A new model is named after its file: "orders.dratenix" gives "orders".
					modelRoot = this.CreateModelHelper(partition);
					modelRoot.Name = Path.GetFileNameWithoutExtension(fileName);
				}
				transaction.Commit();
			}
			return modelRoot;
		}

		/// <summary>A file shorter than a root tag ("&lt;a/&gt;") counts as a new one.</summary>
		private static bool HasContent(string fileName)
		{
			return File.Exists(fileName) && new FileInfo(fileName).Length > 5;
		}

		/// <summary>Reads a file's root element with the serializer of the expected class.</summary>
		private ModelElement ReadRoot(SerializationContext serializationContext, Partition partition, string fileName, Guid rootClassId, ISchemaResolver schemaResolver)
		{
			ModelElement root = null;
			try
			{
				using (XmlReader reader = XmlReader.Create(fileName))
				{
					reader.MoveToContent();
					root = this.Directory.GetSerializer(rootClassId).TryCreateInstance(serializationContext, reader, partition);
					if (root == null)
					{
						dratenixSerializationBehaviorSerializationMessages.UnexpectedRootElement(serializationContext, reader, this.Directory.GetSerializer(rootClassId).XmlTagName);
					}
					else
					{
						this.Directory.GetSerializer(root.GetDomainClass().Id).ReadRootElement(serializationContext, root, reader, schemaResolver);
					}
				}
			}
			catch (XmlException ex)
			{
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
			validationController.Validate(store, ValidationCategories.Load | ValidationCategories.Open);
			foreach (ValidationMessage message in validationController.ValidationMessages)
			{
				SerializationUtilities.AddValidationMessage(serializationResult, message);
			}
		}

		protected internal virtual PersistentObjectModel CreateModelHelper(Partition modelPartition)
		{
			return new PersistentObjectModel(modelPartition);
		}

		protected internal virtual dratenixDiagram CreateDiagramHelper(Partition diagramPartition, ModelElement modelRoot)
		{
			return new dratenixDiagram(diagramPartition);
		}
		#endregion

		#region Save
		/// <summary>
		/// Writes the model file and the diagram file (modelFileName + ".diagram" when
		/// diagramFileName is null); neither is written when the result has an error.
		/// </summary>
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, PersistentObjectModel modelRoot, string modelFileName, dratenixDiagram diagram, string diagramFileName)
		{
			diagramFileName = diagramFileName ?? modelFileName + ".diagram";
			byte[] modelBytes = this.Serialize(serializationResult, modelRoot, modelFileName);
			byte[] diagramBytes = this.Serialize(serializationResult, diagram, diagramFileName);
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
				using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) }))
				{
					this.Directory.GetSerializer(root.GetDomainClass().Id).WriteRootElement(serializationContext, root, writer);
				}
				return stream.ToArray();
			}
		}
		#endregion

		#region Directory and monikers
		private DomainXmlSerializerDirectory directory;
		protected virtual DomainXmlSerializerDirectory Directory
		{
			get
			{
				if (this.directory == null)
				{
					this.directory = new DomainXmlSerializerDirectory();
					this.directory.AddBehavior(dratenixSerializationBehavior.Instance);
				}
				return this.directory;
			}
		}

		/// <summary>
		/// A fresh map from domain model id to its resolver on every call; the caller clears it.
		/// </summary>
		public IDictionary<Guid, IMonikerResolver> GetMonikerResolvers(Store store)
		{
			return new Dictionary<Guid, IMonikerResolver> { { dratenixDomainModel.DomainModelId, new dratenixSerializationBehaviorMonikerResolver(store, this.Directory) } };
		}

		/// <summary>
		/// Gives the store a resolver for each domain model that has none yet, and points them at
		/// this load's context, so that references left unresolved are reported into its result.
		/// </summary>
		protected virtual void SetupMonikerResolver(SerializationContext serializationContext, Store store)
		{
			foreach (KeyValuePair<Guid, IMonikerResolver> entry in this.GetMonikerResolvers(store))
			{
				IMonikerResolver resolver = store.FindMonikerResolver(entry.Key);
				if (resolver == null)
				{
					store.AddMonikerResolver(entry.Key, resolver = entry.Value);
				}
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
	/// Knows the elements by the qualified names their serializers give: classes by
	/// "/Model/Name", links, comments and shapes by Id.
	/// </summary>
	public class dratenixSerializationBehaviorMonikerResolver : SimpleMonikerResolver
	{
		private readonly DomainXmlSerializerDirectory directory;

		public dratenixSerializationBehaviorMonikerResolver(Store store, DomainXmlSerializerDirectory directory)
			: base(store)
		{
			this.directory = directory;
		}

		protected override bool CanBeMonikerized(DomainClassInfo domainClassInfo)
		{
			DomainClassXmlSerializer serializer = this.directory.GetSerializer(domainClassInfo.Id);
			return serializer != null && !string.IsNullOrEmpty(serializer.MonikerTagName);
		}

		protected override string CalculateQualifiedName(ModelElement element)
		{
			return this.directory.GetSerializer(element.GetDomainClass().Id).CalculateQualifiedName(this.directory, element);
		}

		protected override void OnUnresolvedMoniker(SerializationResult serializationResult, Moniker moniker)
		{
			if (serializationResult != null)
			{
				dratenixSerializationBehaviorSerializationMessages.UnresolvedMoniker(serializationResult, moniker);
			}
		}
	}

	/// <summary>
	/// The messages the serializers report into the serialization result: warnings for what is
	/// skipped or ignored, errors for what makes the file unreadable.
	/// </summary>
	public static partial class dratenixSerializationBehaviorSerializationMessages
	{
		private static void Add(SerializationContext serializationContext, XmlReader reader, SerializationMessageKind kind, string format, params object[] args)
		{
			SerializationUtilities.AddMessage(serializationContext, kind, string.Format(CultureInfo.CurrentCulture, format, args), reader as IXmlLineInfo);
		}

		public static void UnexpectedXmlElement(SerializationContext serializationContext, XmlReader reader)
		{
			Add(serializationContext, reader, SerializationMessageKind.Warning, "Unexpected XML element '{0}' is skipped.", reader.LocalName);
		}

		public static void UnexpectedRootElement(SerializationContext serializationContext, XmlReader reader, string expectedTag)
		{
			Add(serializationContext, reader, SerializationMessageKind.Error, "The root element is '{0}', not '{1}'.", reader.LocalName, expectedTag);
		}

		public static void DanglingRelationship(SerializationContext serializationContext, XmlReader reader, string relationshipName)
		{
			Add(serializationContext, reader, SerializationMessageKind.Error, "The {0} has no target and is dropped.", relationshipName);
		}

		public static void IgnoredPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value)
		{
			Add(serializationContext, reader, SerializationMessageKind.Warning, "The value '{0}' of '{1}' is not a {2} and is ignored.", value, propertyName, propertyType.Name);
		}

		public static void MissingMoniker(SerializationContext serializationContext, XmlReader reader, string monikerAttributeName)
		{
			Add(serializationContext, reader, SerializationMessageKind.Error, "The reference has no '{0}' attribute.", monikerAttributeName);
		}

		public static void InvalidPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value)
		{
			Add(serializationContext, reader, SerializationMessageKind.Error, "The value '{0}' of '{1}' is not a valid {2}.", value, propertyName, propertyType.Name);
		}

		public static void CannotMonikerizeElement(SerializationContext serializationContext, string domainClassName)
		{
			SerializationUtilities.AddMessage(serializationContext.Result, serializationContext.Location, SerializationMessageKind.Error, string.Format(CultureInfo.CurrentCulture, "An element of type '{0}' cannot be referenced.", domainClassName), 0, 0);
		}

		public static void UnresolvedMoniker(SerializationResult serializationResult, Moniker moniker)
		{
			SerializationUtilities.AddMessage(serializationResult, moniker.Location, SerializationMessageKind.Error, string.Format(CultureInfo.CurrentCulture, "'{0}' refers to no element; the link is dropped.", moniker.MonikerName), moniker.Line, moniker.Column);
		}
	}
}
