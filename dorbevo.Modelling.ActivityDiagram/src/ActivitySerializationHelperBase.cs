using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Resources;
using System.Xml;
using System.Text;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;
namespace dorbevo.Modelling.ActivityDiagram
{
	#region ActivitySerializationHelperBase class
	/// <summary>
	/// The ActivitySerializationHelper orchestrates the persistence of Model and Diagram files that follow the
	/// .diagram format that are used by the ActivityDomainModel Domain Specific Language.
	/// By default it uses a <see cref="ActivitySerializationBehavior"/> and <see cref="CoreDesignSurfaceSerializationBehavior"/>
	/// to perform the serialization.
	/// </summary>
	public abstract class ActivitySerializationHelperBase
	{
		#region Member variables
		private DomainXmlSerializerDirectory directory;
		#endregion // Member variables
		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		protected ActivitySerializationHelperBase(){}
		#endregion // Constructors
		#region Load model methods
		#region Load model methods that return the loaded model in raw form
		/// <summary>
		/// Loads a model (without a diagram)
		/// </summary>
		/// <param name="store">The store in which to load the model. Use <see cref="Partition.Store"/> to create a new store.</param>
		/// <param name="fileName">The file to load the model from.</param>
		/// <param name="schemaResolver">An <see cref="ISchemaResolver"/> to map XMLSchemas to the compiled namespaces.</param>
		/// <param name="validationController">An optional <see cref="Microsoft.VisualStudio.Modeling.Validation.ValidationController"/> object to validate the newly
		/// created model.</param>
		/// <exception cref="ArgumentNullException">If the <paramref name="store"/> or <paramref name="fileName"/> are null or empty.</exception>
		/// <exception cref="InvalidOperationException">If the <paramref name="store"/> object does not have a
		/// transaction active.</exception>
		/// <returns>The newly loaded <see cref="FlowGraph"/> object.</returns>
		/// <remarks>
		/// If the model has already been loaded, it will return the previously loaded model without modification. If the
		/// model has not been previously loaded, a new model will be created and then loaded.
		/// </remarks>
		public virtual FlowGraph LoadModel(Store store, string fileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			if(store == null)
			{
				throw new ArgumentNullException("store");
			}
			// The store is checked before DefaultPartition is read. The remaining arguments are
			// checked in the partition overload.
			return this.LoadModel(new SerializationResult(), store.DefaultPartition, fileName, schemaResolver, validationController);
		}
		/// <summary>
		/// Loads a model (without a diagram)
		/// </summary>
		/// <param name="serializationResult">The <see cref="SerializationResult"/> structure used to track the results of the serialization operation.</param>
		/// <param name="store">The store in which to load the model. Use <see cref="Partition.Store"/> to create a new store.</param>
		/// <param name="fileName">The file to load the model from.</param>
		/// <param name="schemaResolver">An <see cref="ISchemaResolver"/> to map XMLSchemas to the compiled namespaces.</param>
		/// <param name="validationController">An optional <see cref="Microsoft.VisualStudio.Modeling.Validation.ValidationController"/> object to validate the newly
		/// created model.</param>
		/// <exception cref="ArgumentNullException">If the <paramref name="serializationResult"/>, <paramref name="store"/> or <paramref name="fileName"/> are null or empty.</exception>
		/// <exception cref="InvalidOperationException">If the <paramref name="store"/> object does not have a
		/// transaction active.</exception>
		/// <returns>The newly loaded <see cref="FlowGraph"/> object.</returns>
		/// <remarks>
		/// If the model has already been loaded, it will return the previously loaded model without modification. If the
		/// model has not been previously loaded, a new model will be created and then loaded.
		/// </remarks>
		public virtual FlowGraph LoadModel(SerializationResult serializationResult, Store store, string fileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			if(store == null)
			{
				throw new ArgumentNullException("store");
			}
			// Same as above, with a result supplied by the caller. A null result throws in the
			// partition overload.
			return this.LoadModel(serializationResult, store.DefaultPartition, fileName, schemaResolver, validationController);
		}
		/// <summary>
		/// Loads a model (without a diagram)
		/// </summary>
		/// <param name="serializationResult">The <see cref="SerializationResult"/> structure used to track the results of the serialization operation.</param>
		/// <param name="partition">The partition in which to load the model.</param>
		/// <param name="fileName">The file to load the model from.</param>
		/// <param name="schemaResolver">An <see cref="ISchemaResolver"/> to map XMLSchemas to the compiled namespaces.</param>
		/// <param name="validationController">An optional <see cref="Microsoft.VisualStudio.Modeling.Validation.ValidationController"/> object to validate the newly
		/// created model.</param>
		/// <exception cref="ArgumentNullException">If the <paramref name="serializationResult"/>, <paramref name="partition"/> or <paramref name="fileName"/> are null or empty.</exception>
		/// <exception cref="InvalidOperationException">If the <paramref name="partition"/> object does not have a
		/// transaction active.</exception>
		/// <returns>The newly loaded <see cref="FlowGraph"/> object.</returns>
		public virtual FlowGraph LoadModel(SerializationResult serializationResult, Partition partition, string fileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			if(serializationResult == null)
			{
				throw new ArgumentNullException("serializationResult");
			}
			if(partition == null)
			{
				throw new ArgumentNullException("partition");
			}
			if(string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException("fileName");
			}
			// Loading runs in a nested transaction, so the caller must already hold an outer one.
			// The caller's transaction decides whether the loaded elements stay.
			if(!partition.Store.TransactionActive)
			{
				throw new InvalidOperationException(ActivityDomainModel.SingletonResourceManager.GetString("MissingTransaction"));
			}
			FlowGraph modelRoot = null;
			// With no serializer for FlowGraph, the file is never opened and null is returned.
			DomainClassXmlSerializer classSerializer = Directory.GetSerializer(FlowGraph.DomainClassId);
			if(classSerializer != null)
			{
				// A missing model file is not handled here. File.OpenRead throws, unlike the
				// diagram path, which creates a new diagram.
				using(FileStream inputReader = File.OpenRead(fileName))
				{
					// The second argument marks this as a serializing transaction. It is committed
					// only while it is still active.
					using(Transaction loadTransaction = partition.Store.TransactionManager.BeginTransaction("Load Model from " + fileName, true))
					{
						SerializationContext serializationContext = new SerializationContext(this.Directory, inputReader.Name, serializationResult);
						// Set up the resolver path
						SetupMonikerResolver(serializationContext, partition.Store);
						// If the stream is empty, then let's leave with a new Model here.
						if(inputReader.Length > 5)
						{
							XmlReaderSettings readerSettings = new XmlReaderSettings();
							try
							{
								using(XmlReader reader = XmlReader.Create(inputReader, readerSettings))
								{
									// MoveToContent skips the XML declaration, comments and
									// whitespace, so TryCreateInstance starts on the root element.
									reader.MoveToContent();
									// TryCreateInstance yields null when the root element is not
									// one this serializer creates. The 'as' cast also gives null
									// for any other type.
									modelRoot = classSerializer.TryCreateInstance(serializationContext, reader, partition) as FlowGraph;
									if(modelRoot != null && !serializationResult.Failed)
									{
										// The serializer is looked up by the created element's
										// actual domain class, which can be a class derived from
										// FlowGraph.
										DomainClassXmlSerializer modelSerializer = Directory.GetSerializer(modelRoot.GetDomainClass().Id);
										modelSerializer.ReadRootElement(serializationContext, modelRoot, reader, schemaResolver);
									}
								}
							}
							catch(XmlException ex)
							{
								// Only XmlException is turned into an error message on the result.
								// Any other exception propagates out of the load.
								SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, ex, new KeyValuePair<string, Object>[0]);
							}
							if(serializationResult.Failed)
							{
								modelRoot = null;
								loadTransaction.Rollback();
							}
						}
						// A new model is created only when nothing was read and no error was
						// reported. After a failed read the caller gets null back.
						if(modelRoot == null && !serializationResult.Failed)
						{
							// Set modelRoot using CreateModelHelper
							modelRoot = CreateModelHelper(partition);
						}
						if(loadTransaction.IsActive)
						{
							loadTransaction.Commit();
						}
					}
					// Validation runs after the load transaction has closed. It is skipped when
					// loading failed or when no controller was given.
					if(!serializationResult.Failed && validationController != null)
					{
						// While Validate runs, the observer copies each validation message into
						// serializationResult. Disposing it unregisters the observer from the
						// controller.
						using(new SerializationValidationObserver(serializationResult, validationController))
						{
							validationController.Validate(partition, ValidationCategories.Load);
						}
					}
				}
			}
			return modelRoot;
		}
		/// <summary>
		/// Saves a model (without a diagram) to a file.
		/// </summary>
		/// <param name="serializationResult">The <see cref="SerializationResult"/> structure used to track the results of the serialization operation.</param>
		/// <param name="modelRoot">The model to save.</param>
		/// <param name="fileName">The file to save the model to.</param>
		/// <exception cref="ArgumentNullException">If the <paramref name="serializationResult"/>, <paramref name="modelRoot"/> or <paramref name="fileName"/> are null or empty.</exception>
		/// <remarks>
		/// Properties with default value will be skipped during serialization. To serialize them, please call SaveModel with
		/// writeOptionalPropertiesWithDefaultValue set to true.
		/// </remarks>
		public virtual void SaveModel(SerializationResult serializationResult, FlowGraph modelRoot, string fileName)
		{
			// Defaults are UTF-8 and omitting properties that hold their default value.
			this.SaveModel(serializationResult, modelRoot, fileName, Encoding.UTF8, false);
		}
		/// <summary>
		/// Saves a model (without a diagram) to a file.
		/// </summary>
		/// <param name="serializationResult">The <see cref="SerializationResult"/> structure used to track the results of the serialization operation.</param>
		/// <param name="modelRoot">The model to save.</param>
		/// <param name="fileName">The file to save the model to.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">optional properties with default value or not.</param>
		/// <exception cref="ArgumentNullException">If the <paramref name="serializationResult"/>, <paramref name="modelRoot"/> or <paramref name="fileName"/> are null or empty.</exception>
		public virtual void SaveModel(SerializationResult serializationResult, FlowGraph modelRoot, string fileName, bool writeOptionalPropertiesWithDefaultValue)
		{
			this.SaveModel(serializationResult, modelRoot, fileName, Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
		}
		/// <summary>
		/// Saves a model (without a diagram) to a file.
		/// </summary>
		/// <param name="serializationResult">The <see cref="SerializationResult"/> structure used to track the results of the serialization operation.</param>
		/// <param name="modelRoot">The model to save.</param>
		/// <param name="fileName">The file to save the model to.</param>
		/// <param name="encoding">The encoding to use.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">optional properties with default value or not.</param>
		/// <exception cref="ArgumentNullException">If the <paramref name="serializationResult"/>, <paramref name="modelRoot"/> or <paramref name="fileName"/> are null or empty.</exception>
		public virtual void SaveModel(SerializationResult serializationResult, FlowGraph modelRoot, string fileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			if(serializationResult == null)
			{
				throw new ArgumentNullException("serializationResult");
			}
			if(modelRoot == null)
			{
				throw new ArgumentNullException("modelRoot");
			}
			if(string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException("fileName");
			}
			// A result that has already failed on entry means nothing is serialized and the
			// existing file is left untouched.
			if(serializationResult.Failed)
			{
				return;
			}
			// The whole model is serialized in memory first. The target file is opened and
			// truncated only when that succeeds, so a failed save leaves the old file intact.
			using(MemoryStream resultStream = InternalSaveModel(serializationResult, modelRoot, fileName, encoding, writeOptionalPropertiesWithDefaultValue))
			{
				if(!serializationResult.Failed && resultStream != null)
				{
					using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
					{
						using (BinaryWriter binaryWriter = new BinaryWriter(fs, encoding))
						{
							// Writing a byte array through BinaryWriter copies the bytes
							// unchanged. The writer's encoding does not re-encode them.
							binaryWriter.Write(resultStream.ToArray());
						}
					}
				}
			}
		}
		private MemoryStream InternalSaveModel(SerializationResult serializationResult, FlowGraph modelRoot, string fileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			// When no serializer is registered for the root's class, this empty stream is returned
			// rather than null. Callers then write a zero-length file.
			MemoryStream resultStream = new MemoryStream();
			DomainClassXmlSerializer rootSerializer = Directory.GetSerializer(modelRoot.GetDomainClass().Id);
			if(rootSerializer != null)
			{
				SerializationContext serializationContext = new SerializationContext(Directory, fileName, serializationResult);
				// This option controls whether properties that still hold their default value are
				// written.
				serializationContext.WriteOptionalPropertiesWithDefaultValue = writeOptionalPropertiesWithDefaultValue;
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.Indent = true;
				// The bytes themselves come from the StreamWriter's encoding. Both are given the
				// same encoding so the XML declaration matches the bytes.
				settings.Encoding = encoding;
				// Disposing the StreamWriter also closes resultStream. The caller gets a closed
				// MemoryStream and reads its bytes only through ToArray or GetBuffer.
				using (StreamWriter textWriter = new StreamWriter(resultStream, encoding))
				{
					using (XmlWriter xmlWriter = XmlWriter.Create(textWriter, settings))
					{
						rootSerializer.WriteRootElement(serializationContext, modelRoot, xmlWriter);
					}
				}
			}
			return resultStream;
		}
		private MemoryStream InternalSaveDiagram(SerializationResult serializationResult, ActivityDiagram diagram, string diagramFileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			MemoryStream resultStream = new MemoryStream();
			DomainClassXmlSerializer rootSerializer = Directory.GetSerializer(diagram.GetDomainClass().Id);
			if(rootSerializer != null)
			{
				SerializationContext serializationContext = new SerializationContext(Directory, diagramFileName, serializationResult);
				serializationContext.WriteOptionalPropertiesWithDefaultValue = writeOptionalPropertiesWithDefaultValue;
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.Indent = true;
				settings.Encoding = encoding;
				using (StreamWriter textWriter = new StreamWriter(resultStream, encoding))
				{
					using (XmlWriter xmlWriter = XmlWriter.Create(textWriter, settings))
					{
						rootSerializer.WriteRootElement(serializationContext, diagram, xmlWriter);
					}
				}
			}
			return resultStream;
		}
		/// <summary>
		/// Helper method to construct a new Model instance you can override to set property values
		/// per instance on the root of the model, or to attach to events.
		/// </summary>
		/// <param name="modelPartition">The partition in which to create the new model.</param>
		protected internal virtual FlowGraph CreateModelHelper(Partition modelPartition)
		{
			return new FlowGraph(modelPartition);
		}
		#endregion // Load model methods that return the loaded model in raw form
		#region Load and Layout Diagram methods
		/// <summary>
		/// Loads a model followed by a diagram.
		/// </summary>
		/// <param name="store">The store in which to load the model and diagram.</param>
		/// <param name="modelFileName">The model filename.</param>
		/// <param name="diagramFileName">The diagram filename.</param>
		/// <param name="schemaResolver">An <see cref="ISchemaResolver"/> to map XMLSchemas to the compiled namespaces.</param>
		/// <param name="validationController">An optional <see cref="Microsoft.VisualStudio.Modeling.Validation.ValidationController"/> object to validate the newly
		/// created model.</param>
		/// <exception cref="ArgumentNullException">If the <paramref name="store"/>, <paramref name="modelFileName"/> or <paramref name="diagramFileName"/> is null or empty.</exception>
		/// <exception cref="InvalidOperationException">If the <paramref name="store"/> object does not have a
		/// transaction active.</exception>
		/// <returns>The newly loaded <see cref="FlowGraph"/> object.</returns>
		/// <remarks>
		/// If the model or diagram has already been loaded, it will return the previously loaded model and diagram without modification. If the
		/// model or diagram has not been previously loaded, the appropriately loaded/created will be loaded/created.
		/// </remarks>
		public virtual FlowGraph LoadModelAndDiagram(Store store, string modelFileName, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			// A fresh result is created per call. A null store throws in the next overload.
			return this.LoadModelAndDiagram(new SerializationResult(), store, modelFileName, diagramFileName, schemaResolver, validationController);
		}
		/// <summary>
		/// Loads a model followed by a diagram.
		/// </summary>
		/// <param name="serializationResult">The <see cref="SerializationResult"/> structure used to track the results of the serialization operation.</param>
		/// <param name="store">The store in which to load the model and diagram.</param>
		/// <param name="modelFileName">The model filename.</param>
		/// <param name="diagramFileName">The diagram filename.</param>
		/// <param name="schemaResolver">An <see cref="ISchemaResolver"/> to map XMLSchemas to the compiled namespaces.</param>
		/// <param name="validationController">An optional <see cref="Microsoft.VisualStudio.Modeling.Validation.ValidationController"/> object to validate the newly
		/// created model.</param>
		/// <exception cref="ArgumentNullException">If the <paramref name="serializationResult"/>, <paramref name="store"/>, <paramref name="modelFileName"/> or <paramref name="diagramFileName"/> is null or empty.</exception>
		/// <exception cref="InvalidOperationException">If the <paramref name="store"/> object does not have a
		/// transaction active.</exception>
		/// <returns>The newly loaded <see cref="FlowGraph"/> object.</returns>
		/// <remarks>
		/// If the model or diagram has already been loaded, it will return the previously loaded model and diagram without modification. If the
		/// model or diagram has not been previously loaded, the appropriately loaded/created will be loaded/created.
		/// </remarks>
		public virtual FlowGraph LoadModelAndDiagram(SerializationResult serializationResult, Store store, string modelFileName, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			if(store == null)
			{
				throw new ArgumentNullException("store");
			}
			// Model and diagram are both loaded into the store's default partition.
			return this.LoadModelAndDiagram(serializationResult, store.DefaultPartition, modelFileName, store.DefaultPartition, diagramFileName, schemaResolver, validationController);
		}
		/// <summary>
		/// Loads a model followed by a diagram.
		/// </summary>
		/// <param name="serializationResult">The <see cref="SerializationResult"/> structure used to track the results of the serialization operation.</param>
		/// <param name="modelPartition">The partition in which to load the model.</param>
		/// <param name="modelFileName">The model filename.</param>
		/// <param name="diagramPartition">The partition in which to load the diagram.</param>
		/// <param name="diagramFileName">The diagram filename.</param>
		/// <param name="schemaResolver">An <see cref="ISchemaResolver"/> to map XMLSchemas to the compiled namespaces.</param>
		/// <param name="validationController">An optional <see cref="Microsoft.VisualStudio.Modeling.Validation.ValidationController"/> object to validate the newly
		/// created model.</param>
		/// <exception cref="ArgumentNullException">If the <paramref name="serializationResult"/>, <paramref name="modelPartition"/>, <paramref name="modelFileName"/>, <paramref name="diagramPartition"/> or <paramref name="diagramFileName"/> is null or empty.</exception>
		/// <exception cref="InvalidOperationException">If the <paramref name="diagramPartition"/> object does not have a
		/// transaction active.</exception>
		/// <returns>The newly loaded <see cref="FlowGraph"/> object.</returns>
		/// <remarks>
		/// If the model or diagram has already been loaded, it will return the previously loaded model and diagram without modification. If the
		/// model or diagram has not been previously loaded, the appropriately loaded/created will be loaded/created.
		/// </remarks>
		public virtual FlowGraph LoadModelAndDiagram(SerializationResult serializationResult, Partition modelPartition, string modelFileName, Partition diagramPartition, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			if(serializationResult == null)
			{
				throw new ArgumentNullException("serializationResult");
			}
			if(modelPartition == null)
			{
				throw new ArgumentNullException("modelPartition");
			}
			if(diagramPartition == null)
			{
				throw new ArgumentNullException("diagramPartition");
			}
			// The model file name is not checked here. LoadModel checks it, after the diagram
			// arguments have passed.
			if(string.IsNullOrEmpty(diagramFileName))
			{
				throw new ArgumentNullException("diagramFileName");
			}
			// Only the diagram store is checked here. LoadModel checks the model partition's
			// store.
			if(!diagramPartition.Store.TransactionActive)
			{
				throw new InvalidOperationException(ActivityDomainModel.SingletonResourceManager.GetString("MissingTransaction"));
			}
			FlowGraph modelRoot = LoadModel(serializationResult, modelPartition, modelFileName, schemaResolver, validationController);
			// When the model load failed, no diagram is read or created. The model root, possibly
			// null, is returned as it is.
			if (serializationResult.Failed)
			{
				return modelRoot;
			}
			ActivityDiagram diagram = null;
			DomainClassXmlSerializer classSerializer = Directory.GetSerializer(ActivityDiagram.DomainClassId);
			if(classSerializer != null)
			{
				// A missing diagram file is not an error. A fresh diagram is created, and this
				// path runs no load validation on the diagram partition.
				if(!File.Exists(diagramFileName))
				{
					diagram = CreateDiagramHelper(diagramPartition, modelRoot);
				}
				else
				{
					using(FileStream inputReader = File.OpenRead(diagramFileName))
					{
						SerializationContext serializationContext = new SerializationContext(this.Directory, inputReader.Name, serializationResult);
						// Set up the resolver path
						SetupMonikerResolver(serializationContext, diagramPartition.Store);
						// The resolver is set up before this transaction starts. In LoadModel it
						// is set up inside the transaction.
						using(Transaction loadTransaction = diagramPartition.Store.TransactionManager.BeginTransaction("LoadDiagram", true))  // No Localization
						{
							// If the stream is empty, then let's leave with a new diagram here.
							if(inputReader.Length > 5)
							{
								XmlReaderSettings readerSettings = new XmlReaderSettings();
								try
								{
									using(XmlReader reader = XmlReader.Create(inputReader, readerSettings))
									{
										reader.MoveToContent();
										diagram = classSerializer.TryCreateInstance(serializationContext, reader, diagramPartition) as ActivityDiagram;
										// The serializer for the diagram's actual domain class
										// reads the rest of the root element.
										if(diagram != null)
										{
											DomainClassXmlSerializer serializer = Directory.GetSerializer(diagram.GetDomainClass().Id);
											serializer.ReadRootElement(serializationContext, diagram, reader, schemaResolver);
										}
									}
								}
								catch(XmlException ex)
								{
									SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, ex, new KeyValuePair<string, Object>[0]);
								}
								// A failed read drops the partly built diagram and rolls back
								// everything read so far. The next check then creates no
								// replacement, because the result has failed.
								if(serializationResult.Failed)
								{
									diagram = null;
									loadTransaction.Rollback();
								}
							}
							if(diagram == null && !serializationResult.Failed)
							{
								// Set diagram using CreateDiagramHelper
								diagram = CreateDiagramHelper(diagramPartition, modelRoot);
							}
							// After the rollback above the transaction is no longer active, so
							// Commit must be skipped.
							if(loadTransaction.IsActive)
							{
								loadTransaction.Commit();
							}
						}
						if(!serializationResult.Failed && validationController != null)
						{
							using(new SerializationValidationObserver(serializationResult, validationController))
							{
								validationController.Validate(diagramPartition, ValidationCategories.Load);
							}
						}
					}
				}
				// Diagram is null here only when reading failed. If it is non-null while the
				// result has failed, the read or creation succeeded and the failure can only have
				// come from load validation.
				if(diagram != null)
				{
					if(!serializationResult.Failed)
					{
						// The diagram is bound to the model root from the other file only after
						// both loads succeed. The full fixup and the orphan check depend on that
						// binding.
						diagram.ModelElement = modelRoot; // Resolve cross-file references
						diagram.PostDeserialization(true);
						// Orphaned shapes are checked only after the full fixup. The failed branch
						// below skips the check.
						CheckForOrphanedShapes(diagram, serializationResult);
					}
				else
					{
						// still set up visual properties, but don't try to do the full set of fixup
						diagram.PostDeserialization(false);
					}
				}
			}
			return modelRoot;
		}
		/// <summary>
		/// Helper method to construct a new Diagram instance you can override to set property values
		/// per instance on the root of the diagram, or to attach to events.
		/// </summary>
		/// <param name="diagramPartition">The partition in which to create the new diagram.</param>
		/// <param name="modelRoot">The model root of the diagram.</param>
		protected internal virtual ActivityDiagram CreateDiagramHelper(Partition diagramPartition, ModelElement modelRoot)
		{
			ActivityDiagram rootDiagram = new ActivityDiagram(diagramPartition);
			// A new diagram for a model with no element links gets one Actor merged in as a
			// starting element. The Actor is added only when the merge is allowed.
			if(DomainRoleInfo.GetAllElementLinks(modelRoot).Count == 0)
			{
				ElementGroup elementGroup = new ElementGroup(diagramPartition);
				ModelElement childElement = new Actor(diagramPartition);
				elementGroup.Add(childElement);
				elementGroup.MarkAsRoot(childElement);
				if(rootDiagram.ElementOperations.CanMergeElementGroupPrototype(modelRoot, elementGroup.CreatePrototype()))
				{
					rootDiagram.ElementOperations.MergeElementGroup(modelRoot, elementGroup);
				}
			}
			// Swimlanes are set up on every newly created diagram, whether or not the Actor was
			// added.
			rootDiagram.InitializeSwimlanes();
			return rootDiagram;
		}

		#endregion // Load and Layout Diagram methods
		#region Save model methods
		#region Save Model and Diagram
		/// <summary>
		/// Saves a model and diagram to their respective files.
		/// </summary>
		/// <param name="serializationResult">The <see cref="SerializationResult"/> structure used to track the results of the serialization operation.</param>
		/// <param name="modelRoot">The <see cref="FlowGraph"/> model to save.</param>
		/// <param name="modelFileName">The file to save the model to.</param>
		/// <param name="diagram">The <see cref="ActivityDiagram"/> to save. Use the diagram
		/// in <see cref="DiagramData.GetDiagramForView(Type, ModelElement)"/> if you have one.</param>
		/// <param name="diagramFileName">The file to save the diagram to.</param>
		/// <exception cref="ArgumentNullException">If the <paramref name="serializationResult"/>, <paramref name="modelFileName"/>, <paramref name="diagram"/> or <paramref name="diagramFileName"/> are null or empty.</exception>
		/// <remarks>
		/// Properties with default value will be skipped during serialization. To serialize them, please call SaveModel with
		/// writeOptionalPropertiesWithDefaultValue set to true.
		/// </remarks>
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, FlowGraph modelRoot, string modelFileName, ActivityDiagram diagram, string diagramFileName)
		{
			// Same defaults as SaveModel: UTF-8, and default-valued properties omitted.
			this.SaveModelAndDiagram(serializationResult, modelRoot, modelFileName, diagram, diagramFileName, Encoding.UTF8, false);
		}
		/// <summary>
		/// Saves a model and diagram to their respective files.
		/// </summary>
		/// <param name="serializationResult">The <see cref="SerializationResult"/> structure used to track the results of the serialization operation.</param>
		/// <param name="modelRoot">The <see cref="FlowGraph"/> model to save.</param>
		/// <param name="modelFileName">The file to save the model to.</param>
		/// <param name="diagram">The <see cref="ActivityDiagram"/> to save. Use the diagram
		/// in <see cref="DiagramData.GetDiagramForView(Type, ModelElement)"/> if you have one.</param>
		/// <param name="diagramFileName">The file to save the diagram to.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">optional properties with default value or not.</param>
		/// <exception cref="ArgumentNullException">If the <paramref name="serializationResult"/>, <paramref name="modelFileName"/>, <paramref name="diagram"/> or <paramref name="diagramFileName"/> are null or empty.</exception>
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, FlowGraph modelRoot, string modelFileName, ActivityDiagram diagram, string diagramFileName, bool writeOptionalPropertiesWithDefaultValue)
		{
			this.SaveModelAndDiagram(serializationResult, modelRoot, modelFileName, diagram, diagramFileName, Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
		}
		/// <summary>
		/// Saves a model and diagram to their respective files.
		/// </summary>
		/// <param name="serializationResult">The <see cref="SerializationResult"/> structure used to track the results of the serialization operation.</param>
		/// <param name="modelRoot">The <see cref="FlowGraph"/> model to save.</param>
		/// <param name="modelFileName">The file to save the model to.</param>
		/// <param name="diagram">The <see cref="ActivityDiagram"/> to save. Use the diagram
		/// in <see cref="DiagramData.GetDiagramForView(Type, ModelElement)"/> if you have one.</param>
		/// <param name="diagramFileName">The file to save the diagram to.</param>
		/// <param name="encoding">The encoding to use.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">optional properties with default value or not.</param>
		/// <exception cref="ArgumentNullException">If the <paramref name="serializationResult"/>, <paramref name="modelFileName"/>, <paramref name="diagram"/> or <paramref name="diagramFileName"/> are null or empty.</exception>
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, FlowGraph modelRoot, string modelFileName, ActivityDiagram diagram, string diagramFileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			if(serializationResult == null)
			{
				throw new ArgumentNullException("serializationResult");
			}
			if(string.IsNullOrEmpty(modelFileName))
			{
				throw new ArgumentNullException("modelFileName");
			}
			if(diagram == null)
			{
				throw new ArgumentNullException("diagram");
			}
			if(string.IsNullOrEmpty(diagramFileName))
			{
				throw new ArgumentNullException("diagramFileName");
			}
			if(serializationResult.Failed)
			{
				return;
			}
			// Both model and diagram are serialized in memory before either file is opened. A
			// serialization failure in either one leaves both files untouched.
			using(MemoryStream modelResultStream = InternalSaveModel(serializationResult, modelRoot, modelFileName, encoding, writeOptionalPropertiesWithDefaultValue))
			{
				// After a model failure the diagram is not serialized at all.
				if(serializationResult.Failed)
				{
					return;
				}
				using(MemoryStream diagramResultStream = InternalSaveDiagram(serializationResult, diagram, diagramFileName, encoding, writeOptionalPropertiesWithDefaultValue))
				{
					if(!serializationResult.Failed)
					{
						if(modelResultStream != null)
						{
							// The model file is written first, then the diagram file.
							using (FileStream fs = new FileStream(modelFileName, FileMode.Create, FileAccess.Write, FileShare.None))
							{
								using (BinaryWriter binaryWriter = new BinaryWriter(fs, encoding))
								{
									binaryWriter.Write(modelResultStream.ToArray());
								}
							}
						}
						if(diagramResultStream != null)
						{
							using (FileStream fs = new FileStream(diagramFileName, FileMode.Create, FileAccess.Write, FileShare.None))
							{
								using (BinaryWriter binaryWriter = new BinaryWriter(fs, encoding))
								{
									binaryWriter.Write(diagramResultStream.ToArray());
								}
							}
						}
					}
				}
			}
		}
		#endregion // Save Model and Diagram
		#region Save Diagram Only
		/// <summary>
		/// Saves a diagram to file.
		/// </summary>
		/// <param name="serializationResult">The <see cref="SerializationResult"/> structure used to track the results of the serialization operation.</param>
		/// <param name="diagram">The <see cref="ActivityDiagram"/> to save. Use the diagram
		/// in <see cref="DiagramData.GetDiagramForView(Type, ModelElement)"/> if you have one.</param>
		/// <param name="diagramFileName">The file to save the diagram to.</param>
		/// <exception cref="ArgumentNullException">If <paramref name="serializationResult"/>, <paramref name="diagram"/> or <paramref name="diagramFileName"/> are null or empty.</exception>
		/// <remarks>
		/// Properties with default value will be skipped during serialization. To serialize them, please call SaveDiagram with
		/// writeOptionalPropertiesWithDefaultValue set to true.
		/// </remarks>
		public virtual void SaveDiagram(SerializationResult serializationResult, ActivityDiagram diagram, string diagramFileName)
		{
			this.SaveDiagram(serializationResult, diagram, diagramFileName, Encoding.UTF8, false);
		}
		/// <summary>
		/// Saves a diagram to file.
		/// </summary>
		/// <param name="serializationResult">The <see cref="SerializationResult"/> structure used to track the results of the serialization operation.</param>
		/// <param name="diagram">The <see cref="ActivityDiagram"/> to save. Use the diagram
		/// in <see cref="DiagramData.GetDiagramForView(Type, ModelElement)"/> if you have one.</param>
		/// <param name="diagramFileName">The file to save the diagram to.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">optional properties with default value or not</param>
		/// <exception cref="ArgumentNullException">If <paramref name="serializationResult"/>, <paramref name="diagram"/> or <paramref name="diagramFileName"/> are null or empty.</exception>
		public virtual void SaveDiagram(SerializationResult serializationResult, ActivityDiagram diagram, string diagramFileName, bool writeOptionalPropertiesWithDefaultValue)
		{
			this.SaveDiagram(serializationResult, diagram, diagramFileName, Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
		}
		/// <summary>
		/// Saves a diagram to file.
		/// </summary>
		/// <param name="serializationResult">The <see cref="SerializationResult"/> structure used to track the results of the serialization operation.</param>
		/// <param name="diagram">The <see cref="ActivityDiagram"/> to save. Use the diagram
		/// in <see cref="DiagramData.GetDiagramForView(Type, ModelElement)"/> if you have one.</param>
		/// <param name="diagramFileName">The file to save the diagram to.</param>
		/// <param name="encoding">The encoding to use.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">optional properties with default value or not</param>
		/// <exception cref="ArgumentNullException">If <paramref name="serializationResult"/>, <paramref name="diagram"/> or <paramref name="diagramFileName"/> are null or empty.</exception>
		public virtual void SaveDiagram(SerializationResult serializationResult, ActivityDiagram diagram, string diagramFileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			if(serializationResult == null)
			{
				throw new ArgumentNullException("serializationResult");
			}
			if(diagram == null)
			{
				throw new ArgumentNullException("diagram");
			}
			if(string.IsNullOrEmpty(diagramFileName))
			{
				throw new ArgumentNullException("diagramFileName");
			}
			if(serializationResult.Failed)
			{
				return;
			}
			// Same order as SaveModel. The diagram file is opened and truncated only after
			// in-memory serialization succeeds.
			using(MemoryStream resultStream = InternalSaveDiagram(serializationResult, diagram, diagramFileName, encoding, writeOptionalPropertiesWithDefaultValue))
			{
				if(!serializationResult.Failed && resultStream != null)
				{
					using (FileStream fs = new FileStream(diagramFileName, FileMode.Create, FileAccess.Write, FileShare.None))
					{
						using (BinaryWriter binaryWriter = new BinaryWriter(fs, encoding))
						{
							binaryWriter.Write(resultStream.ToArray());
						}
					}
				}
			}
		}
		#endregion // Save Diagram Only
		#region Serialized String Helper
		/// <summary>
		/// Get the serialized model string of the model root.
		/// To Serialize model string without a diagram.
		/// </summary>
		/// <param name="modelRoot">The <see cref="FlowGraph"/> model.</param>
		/// <param name="encoding">the encoding system.</param>
		/// <returns>the serialized raw model string.</returns>
		public virtual string GetSerializedModelString(FlowGraph modelRoot, Encoding encoding)
		{
			// A null model gives an empty string rather than null.
			string result = string.Empty;
			if (modelRoot == null)
			{
				return result;
			}
			SerializationResult serializationResult = new SerializationResult();
			// The empty file name is used only as the name in the serialization context. Nothing
			// is written to disk.
			using (MemoryStream resultStream = InternalSaveModel(serializationResult, modelRoot, string.Empty, encoding, false))
			{
				if (!serializationResult.Failed && resultStream != null)
				{
					// GetBuffer returns the whole internal buffer, including unused capacity past
					// the written bytes, so the decoded text can end in '\0' characters. Example:
					// 300 bytes written into a 512-byte buffer decode to 212 trailing '\0'
					// characters, which TrimEnd removes below.
					char[] chars = encoding.GetChars(resultStream.GetBuffer());
					result = new string(chars);
					// The UTF-8 StreamWriter writes a byte order mark first, and it decodes to a
					// leading character before the XML. Everything before the first '<' is cut.
					// When '<' is already at index 0, or there is none (-1), the text is kept as
					// it is.
					int i = result.IndexOf('<');
					if (i > 0)
					{
						result = result.Substring(i);
					}
					// new char[1] is an array holding the single character '\0', so only the zero
					// padding from GetBuffer is trimmed. Trailing whitespace stays.
					result = result.TrimEnd(new char[1]);
				}
			}
			return result;
		}
		#endregion // Serialized String Helper
		#endregion // Save model methods
		#region Support methods and properties
		/// <summary>
		/// Provides a serializer mapping to override in order to register additional serialization behaviors
		/// from externally defined custom tools.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		protected virtual DomainXmlSerializerDirectory Directory
		{
			[DebuggerStepThrough]
			get
			{
				// The directory is built once, on first access, and cached in the field. An
				// override that replaces it must register its own behaviors.
				if(directory == null)
				{
					directory = new DomainXmlSerializerDirectory();
					directory.AddBehavior(CoreDesignSurfaceSerializationBehavior.Instance);
					directory.AddBehavior(ActivitySerializationBehavior.Instance);

				}
				return directory;
			}
		}

		/// <summary>
		/// Return a dictionary of all the monikers that correspond to elements serialized by this serializer directory.
		/// </summary>
		/// <param name="store">The store requesting the monikers.</param>
		/// <returns></returns>
		protected internal virtual IDictionary<Guid, IMonikerResolver> GetMonikerResolvers(Store store)
		{
			if(store == null)
			{
				throw new ArgumentNullException("store");
			}
			// Dictionary.Add throws on a duplicate key, so an override must not add a second
			// resolver for either of these domain model ids.
			Dictionary<Guid, IMonikerResolver> monikerResolvers = new Dictionary<Guid, IMonikerResolver>();
			monikerResolvers.Add(CoreDesignSurfaceDomainModel.DomainModelId, new CoreDesignSurfaceSerializationBehaviorMonikerResolver(store, this.Directory));
			monikerResolvers.Add(ActivityDomainModel.DomainModelId, new ActivitySerializationBehaviorMonikerResolver(store, this.Directory));
			return monikerResolvers;
		}
		/// <summary>
		/// Helper method to establish the path for cross model element references to be serialized.
		/// By default this sets any unregistered DomainModel ids that match the arguments.  Once this path
		/// is established it should not need to be setup again.  This method will replace any domain models that
		/// are not the default CoreDesignSurfaceSerializationBehaviorResolver or ActivitySerializationBehaviorResolver.
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> of the StoreXmlSerializerDirectory.</param>
		/// <param name="store">The store to load the monikers onto.</param>
		protected virtual void SetupMonikerResolver(SerializationContext serializationContext, Store store)
		{
			if(serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if(store == null)
			{
				throw new ArgumentNullException("store");
			}
			IDictionary<Guid, IMonikerResolver> monikerResolvers = GetMonikerResolvers(store);
			foreach(KeyValuePair<Guid, IMonikerResolver> resolver in monikerResolvers)
			{
				// A resolver already registered on the store for a domain model is kept. Only
				// missing ids get the resolvers from GetMonikerResolvers.
				IMonikerResolver store_resolver = store.FindMonikerResolver(resolver.Key);
				if(store_resolver == null)
				{
					store_resolver = resolver.Value;
					store.AddMonikerResolver(resolver.Key, store_resolver);
				}
				SimpleMonikerResolver simpleResolver = store_resolver as SimpleMonikerResolver;
				if(simpleResolver != null)
				{
					// Each load points the store's resolver at the current context, so references
					// resolve against the file being read. The resolver keeps the last context
					// after the load.
					simpleResolver.SerializationContext = serializationContext;
				}
			}
		}
		#region Orphaned Shape checking
		// see CoreDesignSurfaceSerializationBehavior for details
		private class OrphanedShapeIterator : IShapeIterator
		{
			private List<ShapeElement> orphanedShapes;
			private Diagram diagram;
			internal OrphanedShapeIterator(List<ShapeElement> orphanedShapes, Diagram diagram)
			{
				this.orphanedShapes = orphanedShapes;
				this.diagram = diagram;
			}
			public void OnShape(ShapeElement shape)
			{
				// IsOrphaned decides which shapes are collected. Other shapes are ignored.
				if (diagram.IsOrphaned(shape))
				{
					orphanedShapes.Add(shape);
				}
			}
		}
		/// <summary>
		/// Checks for presentation element in <paramref name="diagram"/> whose business element
		/// is null; adds an error message to <paramref name="serializationResult"/> is any
		/// orphaned presentation elements are found, and calls <paramref name="diagram"/>.<see cref="ShapeElement.OnOrphaned"/>
		/// on each orphaned shape.
		/// If <paramref name="serializationResult"/> is already failed, exits immediately.
		/// </summary>
		/// <param name="diagram"></param>
		/// <param name="serializationResult"></param>
		protected virtual void CheckForOrphanedShapes(Diagram diagram, SerializationResult serializationResult)
		{
			List<ShapeElement> orphanedShapes = new List<ShapeElement>();
			// Orphans are collected first and handled afterwards, so OnOrphaned never runs while
			// IterateShapes is walking the diagram.
			diagram.IterateShapes(new OrphanedShapeIterator(orphanedShapes, diagram));
			foreach (ShapeElement orphan in orphanedShapes)
			{
				// Checked before every orphan, including the first. An already failed result
				// handles none of them, and once OnOrphaned fails the result, the remaining
				// orphans are skipped.
				if (serializationResult.Failed)
				{
					break;
				}
				orphan.OnOrphaned(serializationResult);
			}
		}
		#endregion
		#endregion
		#region SerializationValidationObserver nested class
		/// <summary>
		/// Serialization helper class for adding validation errors from
		/// Load validation into the serialization result
		/// </summary>
		private sealed class SerializationValidationObserver : ValidationMessageObserver, IDisposable
		{
			#region Member variables
			private SerializationResult serializationResult;
			private ValidationController validationController;
			#endregion // Member variables
			#region Constructors
			/// <summary>
			/// Associates a serializationResult structure and
			/// validationController with the observer
			/// </summary>
			/// <param name="serializationResult">Serialzation structure that error messages will be added to</param>
			/// <param name="validationController">Service to observe error messages on</param>
			internal SerializationValidationObserver(SerializationResult serializationResult, ValidationController validationController)
			{
				this.serializationResult = serializationResult;
				this.validationController = validationController;
				// The observer registers itself on construction. Callers wrap it in a using block
				// so it is removed again.
				validationController.AddObserver(this);
			}
			#endregion // Constructors
			#region Finalizer
			/// <summary>
			/// Ensure validation controller is deactivated
			/// </summary>
			~SerializationValidationObserver()
			{
				// From the finalizer the controller is left alone and only the result reference is
				// cleared. The observer is removed from the controller only through Dispose.
				Dispose(false);
			}
			#endregion // Finalizer
			#region Base class overrides
			/// <summary>
			/// Pass along error messages to the serialization context
			/// </summary>
			/// <param name="addedMessage"></param>
			protected override void OnValidationMessageAdded(ValidationMessage addedMessage)
			{
				// Pass along the error to the serialization context
				if(addedMessage != null && this.serializationResult != null)
				{
					// Each message goes both to serializationResult and, through the base call, to
					// the normal observer handling.
					SerializationUtilities.AddValidationMessage(this.serializationResult, addedMessage);
				}
				// Go ahead and let the store record the error message too
				base.OnValidationMessageAdded(addedMessage);
			}
			#endregion // Base class overrides
			#region IDisposable Members
			/// <summary>
			/// Dispose of the validation controller
			/// </summary>
			public void Dispose()
			{
				Dispose(true);
				// The observer is already unregistered, so the finalizer has nothing left to do.
				GC.SuppressFinalize(this);
			}
			/// <summary>
			/// Allow any derived objects to use the standard disposing pattern
			/// </summary>
			/// <param name="disposing"></param>
			private void Dispose(bool disposing)
			{
				if(disposing)
				{
					if(this.validationController != null)
					{
						this.validationController.RemoveObserver(this);
						this.validationController = null;
					}
				}
				// The result reference is released on both the Dispose path and the finalizer
				// path.
				this.serializationResult = null;
			}
			#endregion  // IDisposable Members
		}
		#endregion // SerializationValidationObserver nested class
		#endregion // Support methods and properties
	}
	#endregion // ActivitySerializationHelperBase class
	#region ActivitySerializationHelper class
	/// <summary>
	/// Singleton implementation of the ActivitySerializationHelperBase class.
	/// </summary>
	public sealed class ActivitySerializationHelper : ActivitySerializationHelperBase
	{
		/// <summary>
		/// The singleton instance
		/// </summary>
		private static ActivitySerializationHelper instance;
		/// <summary>
		/// Private constructor for singleton.
		/// </summary>
		private ActivitySerializationHelper()
		{
		}
		/// <summary>
		/// Returns the singleton object
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static ActivitySerializationHelper Instance
		{
			[DebuggerStepThrough]
			get
			{
				// The single instance is created on first access and reused after that.
				if(instance == null)
				{
					instance = new ActivitySerializationHelper();
				}
				return instance;
			}
		}
	}
	#endregion // ActivitySerializationHelper class
}
