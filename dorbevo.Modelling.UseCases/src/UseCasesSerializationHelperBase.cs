namespace dorbevo.Modelling.UseCases
{
	#region Using Directives

	using System;
	using System.IO;
	using System.Diagnostics;
	using System.Collections.Generic;
	using System.Text;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using Microsoft.VisualStudio.Modeling.Validation;

	using dorbevo.Modelling.UseCases;
	
	#endregion // Using Directives

	/// <summary>
	/// Provides Xml serialization and deserialization helper methods for a domain model.
	/// </summary>
	public abstract class UseCasesSerializationHelperBase
	{
		#region Instance fields

		private DomainXmlSerializerDirectory directory;

		#endregion // Instance fields

		#region Constructors
		/// <summary>
		/// Default constructor
		/// </summary>
		protected UseCasesSerializationHelperBase()
		{
		}

		#endregion

		#region Model Serialization Methods
		/// <summary>
		/// Loads the model for the domain model from the Xml
		/// file specified.
		/// </summary>
		/// <param name="store">The Store that will contain the new model.</param>
		/// <param name="fileName">The name of the file from which to load the model.</param>
		/// <param name="schemaResolver">Schema resolver to use for all serialization operations, or null for none.</param>
		/// <param name="validationController">Validation controller to use for deserialization errors or warnings, or null to 
		/// cause deserialization to fail on any error.</param>
		/// <returns>The root of the loaded model, or null if loading failed.</returns>
		public virtual UseCaseModel LoadModel(Store store, string fileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			if (store == null)
			{
				// The store's default partition receives the model, and a new SerializationResult
				// collects the messages.
				throw new ArgumentNullException("store");
			}
			return LoadModel(new SerializationResult(), store.DefaultPartition, fileName, schemaResolver, validationController);
		}

		/// <summary>
		/// Loads the model for the domain model from the Xml
		/// file specified.
		/// </summary>
		/// <param name="serializationResult">SerializationResult that is populated during load. Use to report errors or warnings.</param>
		/// <param name="store">The Store that will contain the new model.</param>
		/// <param name="fileName">The name of the file from which to load the model.</param>
		/// <param name="schemaResolver">Schema resolver to use for all serialization operations, or null for none.</param>
		/// <param name="validationController">Validation controller to use for deserialization errors or warnings, or null to 
		/// cause deserialization to fail on any error.</param>
		/// <returns>The root of the loaded model, or null if loading failed.</returns>
		public virtual UseCaseModel LoadModel(SerializationResult serializationResult, Store store, string fileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			if (store == null)
			{
				throw new ArgumentNullException("store");
			}
			return LoadModel(serializationResult, store.DefaultPartition, fileName, schemaResolver, validationController);
		}

		/// <summary>
		/// Loads the model for the domain model from the Xml
		/// file specified in a new partition.
		/// </summary>
		/// <param name="serializationResult">SerializationResult that is populated during load. Use to report errors or warnings.</param>
		/// <param name="partition">The Partition that will contain the new model.</param>
		/// <param name="fileName">The name of the file from which to load the model.</param>
		/// <param name="schemaResolver">Schema resolver to use for all serialization operations, or null for none.</param>
		/// <param name="validationController">Validation controller to use for deserialization errors or warnings, or null to 
		/// cause deserialization to fail on any error.</param>
		/// <returns>The root of the loaded model, or null if loading failed.</returns>
		public virtual UseCaseModel LoadModel(SerializationResult serializationResult, Partition partition, string fileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			if (serializationResult == null)
			{
				throw new ArgumentNullException("serializationResult");
			}
			if (partition == null)
			{
				throw new ArgumentNullException("partition");
			}
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException("fileName");
			}
			// The caller must already hold a transaction on this store. The load transaction
			// opened below nests inside it.
			if (!partition.Store.TransactionActive)
			{
#pragma warning suppress 56506 // partition already verified above
				throw new InvalidOperationException(UseCasesDomainModel.SingletonResourceManager.GetString("MissingTransaction"));
			}
			// The result stays null if the store has no serializer for UseCaseModel, or if reading
			// fails. In the serializer case no file is opened and no message is added.
			UseCaseModel modelRoot = null;
			DomainClassXmlSerializer classSerializer = Directory.GetSerializer(UseCaseModel.DomainClassId);
			if (classSerializer != null)
			{
				// The file is opened before the transaction starts, and File.OpenRead throws if it
				// is missing.
				using (FileStream modelStream = File.OpenRead(fileName))
				{
					// The second argument marks this as a serialization transaction. Everything
					// read from the file, or the fallback model, is created inside it.
					using (Transaction loadTransaction = partition.Store.TransactionManager.BeginTransaction("Load Model from " + fileName, true))
					{
						SerializationContext context = new SerializationContext(Directory, modelStream.Name, serializationResult);
						SetupMonikerResolver(context, partition.Store);
						// A file of five bytes or fewer is never parsed. If no error has been
						// recorded, the code further down creates a fresh empty model, so a
						// zero-length file loads as a new model rather than failing.
						if (modelStream.Length > 5)
						{
							XmlReaderSettings readerSettings = new XmlReaderSettings();
							readerSettings.ValidationType = ValidationType.None;
							try
							{
								using (XmlReader reader = XmlReader.Create(modelStream, readerSettings))
								{
									reader.MoveToContent();
									// TryCreateInstance may return null when the root element does
									// not match. That case falls through to creating a fresh model
									// below, unless an error was recorded.
									modelRoot = classSerializer.TryCreateInstance(context, reader, partition) as UseCaseModel;
									if ((null != modelRoot) && !serializationResult.Failed)
									{
										// The serializer is looked up by the instance's actual
										// domain class, which may be a type derived from
										// UseCaseModel.
										DomainClassXmlSerializer rootSerializer = Directory.GetSerializer(modelRoot.GetDomainClass().Id);
										rootSerializer.ReadRootElement(context, modelRoot, reader, schemaResolver);
									}
								}
							}
							catch (XmlException ex)
							{
								// Malformed XML becomes an error in the result instead of an
								// exception, so callers must check serializationResult.Failed.
								SerializationUtilities.AddMessage(context, SerializationMessageKind.Error, ex);
							}
							if (serializationResult.Failed)
							{
								modelRoot = null;
								loadTransaction.Rollback();
							}
						}
						// This is reached for short files and for unrecognized roots. The new
						// model is created inside the load transaction, so it commits with it.
						if (null == modelRoot && !serializationResult.Failed)
						{
							modelRoot = CreateModelHelper(partition);
						}
						// Commit only while the transaction is still active. The load transaction
						// nests inside the caller's transaction, which the check above requires.
						if (loadTransaction.IsActive)
						{
							loadTransaction.Commit();
						}
					}
					// Validation runs only after the load transaction has committed, and only when
					// loading did not fail. Messages raised during validation are copied into
					// serializationResult while the observer is alive.
					if (!serializationResult.Failed && validationController != null)
					{
						// Disposing the observer detaches it from the controller, so later
						// validations do not write into this result.
						using (new SerializationValidationObserver(serializationResult, validationController))
						{
							validationController.Validate(partition, ValidationCategories.Load);
						}
					}
				}
			}
			return modelRoot;
		}

		/// <summary>
		/// Saves any available models to the Xml file specified.
		/// </summary>
		/// <param name="serializationResult">SerializationResult for capturing messages during serialization. Check <see cref="SerializationResult.Failed"/>
		/// to check for an unrecoverable error.</param>
		/// <param name="modelRoot">UseCaseModel to populate.</param>
		/// <param name="fileName">The name of the file to save to.</param>
		public virtual void SaveModel(SerializationResult serializationResult, UseCaseModel modelRoot, string fileName)
		{
			// UTF-8 is used, and optional properties equal to their default are not written.
			SaveModel(serializationResult, modelRoot, fileName, UTF8Encoding.UTF8, false);
		}

		/// <summary>
		/// Saves any available models to the Xml file specified.
		/// </summary>
		/// <param name="serializationResult">SerializationResult for capturing messages during serialization. Check <see cref="SerializationResult.Failed"/>
		/// to check for an unrecoverable error.</param>
		/// <param name="modelRoot">UseCaseModel to populate.</param>
		/// <param name="fileName">The name of the file to save to.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">True if optional properties whose value is the default value are written with the default value.</param>
		public virtual void SaveModel(SerializationResult serializationResult, UseCaseModel modelRoot, string fileName, bool writeOptionalPropertiesWithDefaultValue)
		{
			SaveModel(serializationResult, modelRoot, fileName, System.Text.UTF8Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
		}

		/// <summary>
		/// Saves any available models to the Xml file specified.
		/// </summary>
		/// <param name="serializationResult">SerializationResult for capturing messages during serialization. Check <see cref="SerializationResult.Failed"/>
		/// to check for an unrecoverable error.</param>
		/// <param name="modelRoot">UseCaseModel to populate.</param>
		/// <param name="fileName">The name of the file to save to.</param>
		/// <param name="encoding">The encoding to use when reading and writing the file.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">True if optional properties whose value is the default value are written with the default value.</param>
		public virtual void SaveModel(SerializationResult serializationResult, UseCaseModel modelRoot, string fileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			if (serializationResult == null)
			{
				throw new ArgumentNullException("serializationResult");
			}
			if (modelRoot == null)
			{
				throw new ArgumentNullException("modelRoot");
			}
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException("fileName");
			}

			// A result that already carries a failure blocks the save, and no file is created or
			// truncated.
			if (serializationResult.Failed)
			{
				return;
			}

			using (MemoryStream modelStream = InternalSaveModel(serializationResult, modelRoot, fileName, encoding, writeOptionalPropertiesWithDefaultValue))
			{
				if (!serializationResult.Failed && modelStream != null)
				{
					using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
					{
						using (BinaryWriter writer = new BinaryWriter(stream, encoding))
						{
							// The bytes are copied unchanged, so the file's encoding is the one
							// given to the XmlWriter in InternalSaveModel. ToArray still returns
							// the content after the StreamWriter has closed the memory stream.
							writer.Write(modelStream.ToArray());
						}
					}
				}
			}
		}

		private MemoryStream InternalSaveModel(SerializationResult serializationResult,
			UseCaseModel modelRoot,
			string fileName,
			Encoding encoding,
			bool writeOptionalPropertiesWithDefaultValue)
		{
			// A stream is always returned. It stays empty when no serializer exists for the root's
			// class, and in that case no message is added.
			MemoryStream modelStream = new MemoryStream();
			DomainClassXmlSerializer rootSerializer = Directory.GetSerializer(modelRoot.GetDomainClass().Id);
			if (rootSerializer != null)
			{
				SerializationContext serializerContext = new SerializationContext(Directory, fileName, serializationResult);
				serializerContext.WriteOptionalPropertiesWithDefaultValue = writeOptionalPropertiesWithDefaultValue;
				XmlWriterSettings writerSettings = new XmlWriterSettings();
				writerSettings.Indent = true;
				writerSettings.Encoding = encoding;
				// Disposing the StreamWriter flushes it and closes modelStream. Callers read the
				// content afterwards with ToArray or GetBuffer.
				using (StreamWriter stream = new StreamWriter(modelStream, encoding))
				{
					using (XmlWriter writer = XmlWriter.Create(stream, writerSettings))
					{
						rootSerializer.WriteRootElement(serializerContext, modelRoot, writer);
					}
				}
			}
			return modelStream;
		}

		private MemoryStream InternalSaveDiagram(SerializationResult serializationResult,
			UseCaseDiagram diagram,
			string diagramFileName,
			Encoding encoding,
			bool writeOptionalPropertiesWithDefaultValue)
		{
			// A stream is always returned. It stays empty when no serializer exists for the
			// diagram's class.
			MemoryStream diagramStream = new MemoryStream();
			DomainClassXmlSerializer diagramSerializer = Directory.GetSerializer(diagram.GetDomainClass().Id);
			if (diagramSerializer != null)
			{
				SerializationContext serializerContext = new SerializationContext(Directory, diagramFileName, serializationResult);
				serializerContext.WriteOptionalPropertiesWithDefaultValue = writeOptionalPropertiesWithDefaultValue;
				XmlWriterSettings writerSettings = new XmlWriterSettings();
				writerSettings.Indent = true;
				writerSettings.Encoding = encoding;
				using (StreamWriter stream = new StreamWriter(diagramStream, encoding))
				{
					using (XmlWriter writer = XmlWriter.Create(stream, writerSettings))
					{
						diagramSerializer.WriteRootElement(serializerContext, diagram, writer);
					}
				}
			}
			return diagramStream;
		}

		/// <summary>
		/// Helper method to create a new UseCaseModel.
		/// Clients can override this method to provide a derived type.
		/// </summary>
		/// <param name="modelPartition">The Partition in which to place the model</param>
		/// <returns>The new UseCaseModel instance</returns>
		protected internal virtual UseCaseModel CreateModelHelper(Partition modelPartition)
		{
			// This runs inside the load transaction when no root could be read from the file.
			UseCaseModel retVal = new UseCaseModel(modelPartition);
			return retVal;
		}

		#endregion // Model Serialization Methods
		#region Model/Diagram Serialization Methods
		/// <summary>
		/// Loads the domain model and diagram from the specified files.
		/// </summary>
		/// <param name="store">The store into which to load the model and diagram. A transaction must be active.</param>
		/// <param name="modelFileName">The name of the model file for loading.</param>
		/// <param name="diagramFileName">The name of the diagram file for loading.</param>
		/// <param name="schemaResolver">Schema resolver to use for all serialization operations, or null for none.</param>
		/// <param name="validationController">Validation controller to use for errors and warnings.</param>
		/// <returns>The root of the loaded model.</returns>
		public virtual UseCaseModel LoadModelAndDiagram(Store store, string modelFileName, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			// A fresh SerializationResult is used, so the caller cannot inspect the messages from
			// this overload.
			return LoadModelAndDiagram(new SerializationResult(), store, modelFileName, diagramFileName, schemaResolver, validationController);
		}
		/// <summary>
		/// Loads the domain model and diagram from the specified files.
		/// </summary>
		/// <param name="serializationResult">SerializationResult that is populated during load. Use to report errors or warnings.</param>
		/// <param name="store">The store into which to load the model and diagram. A transaction must be active.</param>
		/// <param name="modelFileName">The name of the model file for loading.</param>
		/// <param name="diagramFileName">The name of the diagram file for loading.</param>
		/// <param name="schemaResolver">Schema resolver to use for all serialization operations, or null for none.</param>
		/// <param name="validationController">Validation controller to use for errors and warnings.</param>
		/// <returns>The root of the loaded model.</returns>
		public virtual UseCaseModel LoadModelAndDiagram(SerializationResult serializationResult, Store store, string modelFileName, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			if (store == null)
			{
				throw new ArgumentNullException("store");
			}
			// Both the model and the diagram go into the store's default partition.
			return LoadModelAndDiagram(serializationResult, store.DefaultPartition, modelFileName, store.DefaultPartition, diagramFileName, schemaResolver, validationController);
		}

		/// <summary>
		/// Loads the domain model and diagram from the specified files.
		/// </summary>
		/// <param name="serializationResult">SerializationResult that is populated during load. Use to report errors or warnings.</param>
		/// <param name="modelPartition">Partition that will contain the loaded model</param>
		/// <param name="modelFileName">The name of the model file for loading.</param>
		/// <param name="diagramPartition">Partition that will contain the loaded diagram</param>
		/// <param name="diagramFileName">The name of the diagram file for loading.</param>
		/// <param name="schemaResolver">Schema resolver to use for all serialization operations, or null for none.</param>
		/// <param name="validationController">Validation controller to use for errors and warnings.</param>
		/// <returns>The root of the loaded model.</returns>
		public virtual UseCaseModel LoadModelAndDiagram(SerializationResult serializationResult, Partition modelPartition, string modelFileName, Partition diagramPartition, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			if (serializationResult == null)
			{
				throw new ArgumentNullException("serializationResult");
			}
			if (modelPartition == null)
			{
				throw new ArgumentNullException("modelPartition");
			}
			if (diagramPartition == null)
			{
				throw new ArgumentNullException("diagramPartition");
			}
			if (string.IsNullOrEmpty(diagramFileName))
			{
				throw new ArgumentNullException("diagramFileName");
			}
			if (!diagramPartition.Store.TransactionActive)
			{
#pragma warning suppress 56506 // diagramPartition already verified above
				throw new InvalidOperationException(UseCasesDomainModel.SingletonResourceManager.GetString("MissingTransaction"));
			}
			// modelFileName is checked inside LoadModel, which also enforces the transaction rule
			// for the model partition.
			UseCaseModel retVal = LoadModel(serializationResult, modelPartition, modelFileName, schemaResolver, validationController);
			// When the model fails to load, the diagram file is never opened, and whatever
			// LoadModel returned is passed back.
			if (serializationResult.Failed)
			{
				return retVal;
			}
			UseCaseDiagram diagram = null;
			DomainClassXmlSerializer diagramSerializer = Directory.GetSerializer(UseCaseDiagram.DomainClassId);
			if (diagramSerializer != null)
			{
				// A missing diagram file is not an error: a new diagram is created for the model.
				// A missing model file, by contrast, makes File.OpenRead in LoadModel throw.
				if (!File.Exists(diagramFileName))
				{
					diagram = CreateDiagramHelper(diagramPartition, retVal);
				}
				else
				{
					using (FileStream diagramStream = File.OpenRead(diagramFileName))
					{
						SerializationContext diagramContext = new SerializationContext(Directory, diagramStream.Name, serializationResult);
						SetupMonikerResolver(diagramContext, diagramPartition.Store);
						using (Transaction loadTransaction = diagramPartition.Store.TransactionManager.BeginTransaction("LoadDiagram", true))
						{
							// As with the model, a diagram file of five bytes or fewer is not
							// parsed. Unless the result has failed, a new diagram is created for
							// it.
							if (diagramStream.Length > 5)
							{
								XmlReaderSettings readerSettings = new XmlReaderSettings();
								readerSettings.ValidationType = ValidationType.None;
								try
								{
									using (XmlReader reader = XmlReader.Create(diagramStream, readerSettings))
									{
										reader.MoveToContent();
										diagram = diagramSerializer.TryCreateInstance(diagramContext, reader, diagramPartition) as UseCaseDiagram;
										if (null != diagram)
										{
											DomainClassXmlSerializer rootSerializer = Directory.GetSerializer(diagram.GetDomainClass().Id);
											rootSerializer.ReadRootElement(diagramContext, diagram, reader, schemaResolver);
										}
									}
								}
								catch (XmlException ex)
								{
									SerializationUtilities.AddMessage(diagramContext, SerializationMessageKind.Error, ex);
								}
								// On failure the partially read shapes are discarded by rolling
								// back, and diagram is cleared. Because the result has failed, no
								// replacement diagram is created and nothing is attached to the
								// model.
								if (diagramContext.Result.Failed)
								{
									diagram = null;
									loadTransaction.Rollback();
								}
							}
							if (null == diagram && !diagramContext.Result.Failed)
							{
								diagram = CreateDiagramHelper(diagramPartition, retVal);
							}
							// Commit only while the transaction is still active, because the
							// rollback above may already have ended it.
							if (loadTransaction.IsActive)
							{
								loadTransaction.Commit();
							}
						}
						// Diagram validation runs only when an existing file was read. A newly
						// created diagram is not validated here.
						if (!serializationResult.Failed && validationController != null)
						{
							using (new SerializationValidationObserver(serializationResult, validationController))
							{
								validationController.Validate(diagramPartition, ValidationCategories.Load);
							}
						}
					}
				}
				if (diagram != null)
				{
					// The diagram is tied to the loaded model before PostDeserialization and the
					// orphan check run, and this order must be kept. Orphaned shapes are looked
					// for only against that model.
					if (!serializationResult.Failed)
					{
						diagram.ModelElement = retVal;
						diagram.PostDeserialization(true);

						CheckForOrphanedShapes(diagram, serializationResult);
					}
					else
					{
						// Close out presentation elements anyway
						diagram.PostDeserialization(false);
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// Helper method to create a new UseCaseDiagram.
		/// Clients can override this method to provide a derived type,
		/// or to perform any additional initialization.
		/// </summary>
		/// <param name="diagramPartition">The Partition in which to place the diagram</param>
		/// <param name="modelRoot">The diagram target element. Generally, a UseCaseModel,
		/// but could be another element if only part of a larger model is loaded.</param>
		/// <returns>The new UseCaseDiagram instance</returns>
		protected internal virtual UseCaseDiagram CreateDiagramHelper(Partition diagramPartition, ModelElement modelRoot)
		{
			// modelRoot is not used by this default, and the caller links the diagram to the model
			// after creation.
			UseCaseDiagram retVal = new UseCaseDiagram(diagramPartition);
			return retVal;
		}

		/// <summary>
		/// Saves the domain model and diagram to the specified files.
		/// </summary>
		/// <param name="serializationResult">SerializationResult that is populated during save. Use to report errors or warnings.</param>
		/// <param name="modelRoot">The root instance of the domain model to save.</param>
		/// <param name="modelFileName">The name of the model file for saving.</param>
		/// <param name="diagram">The diagram associated with the domain model to save.</param>
		/// <param name="diagramFileName">The name of the diagram file for saving.</param>
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, UseCaseModel modelRoot, string modelFileName, UseCaseDiagram diagram, string diagramFileName)
		{
			SaveModelAndDiagram(serializationResult, modelRoot, modelFileName, diagram, diagramFileName, UTF8Encoding.UTF8, false);
		}

		/// <summary>
		/// Saves the domain model and diagram to the specified files.
		/// </summary>
		/// <param name="serializationResult">SerializationResult that is populated during save. Use to report errors or warnings.</param>
		/// <param name="modelRoot">The root instance of the domain model to save.</param>
		/// <param name="modelFileName">The name of the model file for saving.</param>
		/// <param name="diagram">The diagram associated with the domain model to save.</param>
		/// <param name="diagramFileName">The name of the diagram file for saving.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">True if optional properties whose value is the default value are written with the default value.</param>
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, UseCaseModel modelRoot, string modelFileName, UseCaseDiagram diagram, string diagramFileName, bool writeOptionalPropertiesWithDefaultValue)
		{
			SaveModelAndDiagram(serializationResult, modelRoot, modelFileName, diagram, diagramFileName, System.Text.UTF8Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
		}

		/// <summary>
		/// Saves the domain model and diagram to the specified files.
		/// </summary>
		/// <param name="serializationResult">SerializationResult that is populated during save. Use to report errors or warnings.</param>
		/// <param name="modelRoot">The root instance of the domain model to save.</param>
		/// <param name="modelFileName">The name of the model file for saving.</param>
		/// <param name="diagram">The diagram associated with the domain model to save.</param>
		/// <param name="diagramFileName">The name of the diagram file for saving.</param>
		/// <param name="encoding">The encoding to use when reading and writing the file.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">True if optional properties whose value is the default value are written with the default value.</param>
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, UseCaseModel modelRoot, string modelFileName, UseCaseDiagram diagram, string diagramFileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			if (serializationResult == null)
			{
				throw new ArgumentNullException("serializationResult");
			}
			if (string.IsNullOrEmpty(modelFileName))
			{
				throw new ArgumentNullException("modelFileName");
			}
			if (diagram == null)
			{
				throw new ArgumentNullException("diagram");
			}
			if (string.IsNullOrEmpty(diagramFileName))
			{
				throw new ArgumentNullException("diagramFileName");
			}

			if (serializationResult.Failed)
			{
				return;
			}

			// Both the model and the diagram are serialized to memory before any file is opened. A
			// failure in either step therefore returns with both files left untouched on disk.
			using (MemoryStream modelStream = InternalSaveModel(serializationResult, modelRoot, modelFileName, encoding, writeOptionalPropertiesWithDefaultValue))
			{
				if (serializationResult.Failed)
				{
					// Previous step failed, do not continue
					return;
				}

				using (MemoryStream diagramStream = InternalSaveDiagram(serializationResult, diagram, diagramFileName, encoding, writeOptionalPropertiesWithDefaultValue))
				{
					if (serializationResult.Failed)
					{
						// No cleanup necessary here as we did not write out a file
						return;
					}
					else
					{
						if (modelStream != null)
						{
							// FileMode.Create truncates an existing file, and FileShare.None keeps
							// other readers out while it is written.
							using (FileStream stream = new FileStream(modelFileName, FileMode.Create, FileAccess.Write, FileShare.None))
							{
								using (BinaryWriter writer = new BinaryWriter(stream, encoding))
								{
									// Writing a byte array through BinaryWriter copies the bytes
									// as-is. The encoding given to the writer does not re-encode
									// them, so the file holds exactly what the XmlWriter produced.
									writer.Write(modelStream.ToArray());
								}
							}
						}
						if (diagramStream != null)
						{
							using (FileStream stream = new FileStream(diagramFileName, FileMode.Create, FileAccess.Write, FileShare.None))
							{
								using (BinaryWriter writer = new BinaryWriter(stream, encoding))
								{
									writer.Write(diagramStream.ToArray());
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Save a diagram. This method may be useful for writing companion
		/// documents such as HTML or Graphics from a loaded model and
		/// diagram. This method will serialize the diagram to the specified file.
		/// </summary>
		/// <param name="serializationResult">SerializationResult that is populated during save. Use to report errors or warnings.</param>
		/// <param name="diagram">The diagram to save.</param>
		/// <param name="diagramFileName">The file to save the diagram to.</param>
		public virtual void SaveDiagram(SerializationResult serializationResult, UseCaseDiagram diagram, string diagramFileName)
		{
			// UTF-8 is used, and optional properties equal to their default are not written.
			SaveDiagram(serializationResult, diagram, diagramFileName, UTF8Encoding.UTF8, false);
		}

		/// <summary>
		/// Save a diagram. This method may be useful for writing companion
		/// documents such as HTML or Graphics from a loaded model and
		/// diagram. This method will serialize the diagram to the specified file.
		/// </summary>
		/// <param name="serializationResult">SerializationResult that is populated during save. Use to report errors or warnings.</param>
		/// <param name="diagram">The diagram to save.</param>
		/// <param name="diagramFileName">The file to save the diagram to.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">True if optional properties whose value is the default value are written with the default value.</param>
		public virtual void SaveDiagram(SerializationResult serializationResult, UseCaseDiagram diagram, string diagramFileName, bool writeOptionalPropertiesWithDefaultValue)
		{
			SaveDiagram(serializationResult, diagram, diagramFileName, System.Text.UTF8Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
		}
		/// <summary>
		/// Save a diagram. This method may be useful for writing companion
		/// documents such as HTML or Graphics from a loaded model and
		/// diagram. This method will serialize the diagram to the specified file.
		/// </summary>
		/// <param name="serializationResult">SerializationResult that is populated during save. Use to report errors or warnings.</param>
		/// <param name="diagram">The diagram to save.</param>
		/// <param name="diagramFileName">The file to save the diagram to.</param>
		/// <param name="encoding">The encoding to use when reading and writing the file.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">True if optional properties whose value is the default value are written with the default value.</param>
		public virtual void SaveDiagram(SerializationResult serializationResult, UseCaseDiagram diagram, string diagramFileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			if (serializationResult == null)
			{
				throw new ArgumentNullException("serializationResult");
			}
			if (diagram == null)
			{
				throw new ArgumentNullException("diagram");
			}
			if (string.IsNullOrEmpty(diagramFileName))
			{
				throw new ArgumentNullException("diagramFileName");
			}

			if (serializationResult.Failed)
			{
				return;
			}

			using (MemoryStream diagramStream = InternalSaveDiagram(serializationResult, diagram, diagramFileName, encoding, writeOptionalPropertiesWithDefaultValue))
			{
				if (!serializationResult.Failed && diagramStream != null)
				{
					using (FileStream stream = new FileStream(diagramFileName, FileMode.Create, FileAccess.Write, FileShare.None))
					{
						using (BinaryWriter writer = new BinaryWriter(stream, encoding))
						{
							writer.Write(diagramStream.ToArray());
						}
					}
				}
			}
		}

		#endregion //Model/Diagram Serialization Methods
		#region Get Model String Method
		/// <summary>
		/// Gets a string containing a serialized version of a model element.
		/// Used for copy and paste operations.
		/// </summary>
		/// <param name="modelRoot">The root instance of the domain model for saving.</param>
		/// <param name="encoding">The encoding to use for the file.</param>
		/// <returns>A string containing a serialized version of a model element.</returns>
		public virtual string GetSerializedModelString(UseCaseModel modelRoot, Encoding encoding)
		{
			// A null root yields an empty string, never null.
			string retVal = string.Empty;
			if (modelRoot == null)
			{
				return retVal;
			}
			SerializationResult serializationResult = new SerializationResult();

			// An empty file name is passed because nothing is written to disk; the name only
			// labels the serialization context.
			using (MemoryStream modelStream = InternalSaveModel(serializationResult, modelRoot, string.Empty, encoding, false))
			{
				if (!serializationResult.Failed && modelStream != null)
				{
					// GetBuffer returns the whole underlying array, including capacity that was
					// never written. For example, 300 written bytes in a 512-byte buffer leave 212
					// zero bytes, which decode to trailing '\0' characters. Those are stripped
					// below.
					char[] chars = encoding.GetChars(modelStream.GetBuffer());
					retVal = new string(chars);

					// Strip off any additional Unicode encoding chars written into the
					// string in front of the xml version header.
					int xmlIndex = retVal.IndexOf('<');
					// Any preamble the StreamWriter emitted decodes to characters ahead of the
					// first '<'. With a byte-order mark, xmlIndex is 1 and that leading character
					// is dropped. If there is no '<' at all, IndexOf gives -1 and the string is
					// kept whole.
					if (xmlIndex > 0)
					{
						retVal = retVal.Substring(xmlIndex);
					}
					// Strip off null characters at the end of the buffer
					retVal = retVal.TrimEnd(new char[1]);
				}
			}
			return retVal;
		}
		#endregion // Get Model String Method
		#region Directory method
		/// <summary>
		/// Builds the serializer directory that is used to manage the Xml serialization and deserialization
		/// for the domain model.
		/// </summary>
		/// <returns><see cref="DomainXmlSerializerDirectory"/>Directory of serializers</returns>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		protected virtual DomainXmlSerializerDirectory Directory
		{
			[DebuggerStepThrough]
			get
			{
				// The directory is built once per helper instance, on first use. It registers both
				// the design-surface and use-case behaviors so that serializers for both model and
				// diagram classes can be found.
				if (directory == null)
				{
					directory = new DomainXmlSerializerDirectory();
					directory.AddBehavior(CoreDesignSurfaceSerializationBehavior.Instance);
					directory.AddBehavior(UseCasesSerializationBehavior.Instance);
				}
				return directory;
			}
		}
		#endregion // Directory method
		#region Moniker Resolver Methods
		/// <summary>
		/// Returns the monikers resolvers used by this domain model keyed by domain model id.
		/// </summary>
		protected internal virtual IDictionary<Guid, IMonikerResolver> GetMonikerResolvers(Store store)
		{
			// New resolver instances are built on every call. Only those whose domain model id has
			// no resolver in the store yet are kept.
			if (store == null)
			{
				throw new ArgumentNullException("store");
			}
			Dictionary<Guid, IMonikerResolver> retVal = new Dictionary<Guid, IMonikerResolver>();
			retVal.Add(CoreDesignSurfaceDomainModel.DomainModelId, new CoreDesignSurfaceSerializationBehaviorMonikerResolver(store, this.Directory));
			retVal.Add(UseCasesDomainModel.DomainModelId, new UseCasesSerializationBehaviorMonikerResolver(store, this.Directory));
			return retVal;
		}

		/// <summary>
		/// Sets up the serialization context for domain models using this serialization helper.
		/// </summary>
		/// <param name="serializationContext">The root serialization context.</param>
		/// <param name="store">The store for which we are building this serialization context.</param>
		protected virtual void SetupMonikerResolver(SerializationContext serializationContext, Store store)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (store == null)
			{
				throw new ArgumentNullException("store");
			}
			IDictionary<Guid, IMonikerResolver> dictionary = GetMonikerResolvers(store);
			IMonikerResolver resolver;
			SimpleMonikerResolver simpleResolver;
			foreach (KeyValuePair<Guid, IMonikerResolver> pair in dictionary)
			{
				// A resolver already registered in the store is reused, so only the first load
				// adds one for each domain model id.
				resolver = store.FindMonikerResolver(pair.Key);
				if (resolver == null)
				{
					// Create a new one and add it to the store
					resolver = pair.Value;
					store.AddMonikerResolver(pair.Key, resolver);
				}

				// Each simple resolver is pointed at the current context, so moniker resolution
				// during this load uses this load's context.
				simpleResolver = resolver as SimpleMonikerResolver;
				if (simpleResolver != null)
				{
					simpleResolver.SerializationContext = serializationContext;
				}
			}
		}
		#endregion // Moniker Resolver Methods
		#region PostDeserialization Helpers
		/// <summary>
		/// Check for orphaned shapes after deserialization of the diagram. Called from
		/// LoadModelAndDiagram after LoadModel and Diagram.ReadRootElement. Call
		/// OnOrphaned for any orphaned shapes. If OnOrphaned generates any
		/// errors, no further shapes are processed.
		/// </summary>
		/// <param name="diagram">Diagram just deserialized</param>
		/// <param name="serializationResult">Result to add errors to.</param>
		protected virtual void CheckForOrphanedShapes(Diagram diagram, SerializationResult serializationResult)
		{
			// Orphans are collected first and handled after the shape walk finishes, so OnOrphaned
			// never runs inside the iteration.
			List<ShapeElement> orphanedShapes = new List<ShapeElement>();
			diagram.IterateShapes(new OrphanedShapeIterator(orphanedShapes, diagram));
			foreach (ShapeElement shape in orphanedShapes)
			{
				// The check comes before each shape, so once any error is recorded the remaining
				// shapes are skipped.
				if (serializationResult.Failed)
				{
					break;
				}
				shape.OnOrphaned(serializationResult);
			}
		}
		/// <summary>
		/// Used by CheckForOrphanedShapes to build an orphaned shape list.
		/// </summary>
		private class OrphanedShapeIterator : IShapeIterator
		{
			List<ShapeElement> orphanedShapes;
			Diagram diagram;
			internal OrphanedShapeIterator(List<ShapeElement> orphanedShapes, Diagram diagram)
			{
				this.orphanedShapes = orphanedShapes;
				this.diagram = diagram;
			}

			#region IShapeIterator Implementation
			public void OnShape(ShapeElement shape)
			{
				if (diagram.IsOrphaned(shape))
				{
					orphanedShapes.Add(shape);
				}
			}
			#endregion // IShapeIterator Implementation
		}
		#endregion // PostDeserialization Helpers

		#region SerializationValidationObserver
		/// <summary>
		/// Listens for validation messages and adds them to the
		/// serialization results. This allows validator messages
		/// generated during deserialization to be reported through
		/// the serialization results.
		/// </summary>
		private sealed class SerializationValidationObserver : ValidationMessageObserver, IDisposable
		{
			private SerializationResult serializationResult;
			private ValidationController validationController;

			/// <summary>
			/// Create a new observer
			/// </summary>
			/// <param name="serializationResult">Result to add messages to</param>
			/// <param name="validationController">Source of validation messages.</param>
			internal SerializationValidationObserver(SerializationResult serializationResult, ValidationController validationController)
			{
				this.serializationResult = serializationResult;
				this.validationController = validationController;
				// Registration happens in the constructor, so the observer receives messages from
				// the moment it is created until it is disposed.
				validationController.AddObserver(this);
			}
			/// <summary>
			/// Observer finalizer
			/// </summary>
			~SerializationValidationObserver()
			{
				// From the finalizer only the result reference is dropped. The controller is not
				// touched on this path.
				Dispose(false);
			}

			#region ValidationMessageObserver Implementation
			/// <summary>
			/// IValidationMessageObserver.OnValidationMessageAdded implementation
			/// </summary>
			/// <param name="addedMessage">Added message from controller</param>
			protected override void OnValidationMessageAdded(ValidationMessage addedMessage)
			{
				if (addedMessage != null && serializationResult != null)
				{
					SerializationUtilities.AddValidationMessage(serializationResult, addedMessage);
				}
				// The base implementation still runs, so the observer's own message handling is
				// kept alongside the copy into the result.
				base.OnValidationMessageAdded(addedMessage);
			}
			#endregion // ValidationMessageObserver Implementation

			/// <summary>
			/// Clean up the observer
			/// </summary>
			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}

			private void Dispose(bool disposing)
			{
				// Detaching happens only on explicit disposal. Clearing validationController makes
				// a second Dispose a no-op for the controller.
				if (disposing && validationController != null)
				{
					validationController.RemoveObserver(this);
					validationController = null;
				}
				serializationResult = null;
			}
		}
		#endregion // SerializationValidationObserver
	}
	/// <summary>
	/// Singleton class that returns UseCasesSerializationHelperBase. This class cannot
	/// be directly instantiated. Use the <see cref="UseCasesSerializationHelper.Instance"/> property to
	/// obtain the <see cref="UseCasesSerializationHelperBase"/>.
	/// </summary>
	public sealed class UseCasesSerializationHelper : UseCasesSerializationHelperBase
	{
		#region Constructors
		/// <summary>
		/// The constructor is private, so Instance is the only way to obtain this helper.
		/// </summary>
		private UseCasesSerializationHelper()
		{
		}
		#endregion // Constructors

		#region Singleton enumerator support
		private static UseCasesSerializationHelper instance;

		/// <summary>
		/// Singleton instance of UseCasesSerializationHelper.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static UseCasesSerializationHelper Instance
		{
			[DebuggerStepThrough]
			get
			{
				// The instance is created lazily on first access and reused afterwards.
				if (instance == null)
				{
					instance = new UseCasesSerializationHelper();
				}
				return instance;
			}
		}
		#endregion // Singleton enumerator support
	}
}
