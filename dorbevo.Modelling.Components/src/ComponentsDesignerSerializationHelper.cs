namespace dorbevo.Modelling.Components
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.IO;
	using System.Text;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using Microsoft.VisualStudio.Modeling.Validation;
	using System.Xml;
	
	#region ComponentsDesignerSerializationHelperBase class
	/// <summary>
	/// Base class that can serialize and deserialize a <see cref="ComponentModel"/> model and ComponentDiagram diagram as 
	/// two separate files.
	/// </summary>
	public abstract class ComponentsDesignerSerializationHelperBase
	{
		#region Fields

		/// <summary>
		/// Null until the Directory property first builds it.
		/// </summary>
		private DomainXmlSerializerDirectory directory;
		#endregion

		#region Constructors

		/// <summary>
		/// Protected base constructor for derived classes.
		/// </summary>
		protected ComponentsDesignerSerializationHelperBase()
		{
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Deserialize a model from XML into a supplied Store.
		/// </summary>
		/// <param name="store">The store to load the model into. It must have an active transaction.</param>
		/// <param name="fileName">The name of the model file.</param>
		/// <param name="schemaResolver">An <see cref="ISchemaResolver"/> returns a Schema corresponding to a namespace uri. Can be null.</param>
		/// <param name="validationController">A <see cref="ValidationController"/> that can validate the deserialized model. Can be null.</param>
		/// <returns>A <see cref="ComponentModel"/> containing the serialized model.</returns>
		public virtual ComponentModel LoadModel(Store store, string fileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
            if (store == null)
            {
                throw new ArgumentNullException("store");
            }
			// Messages go to a result the caller never sees, so a failed load shows only as a null
			// or partly read model.
			return LoadModel(new SerializationResult(), store.DefaultPartition, fileName, schemaResolver, validationController);
		}

		/// <summary>
		/// Deserialize a model from XML into a supplied Store.
		/// </summary>
		/// <param name="serializationResult">
		/// A <see cref="SerializationResult"/> that will contain any messages produced in the course of deserialization.
		/// </param>
		/// <param name="store">The store to load the model into. It must have an active transaction.</param>
		/// <param name="fileName">The name of the model file.</param>
		/// <param name="schemaResolver">An <see cref="ISchemaResolver"/> returns a Schema corresponding to a namespace uri. Can be null.</param>
		/// <param name="validationController">A <see cref="ValidationController"/> that can validate the deserialized model. Can be null.</param>
		/// <returns>A <see cref="ComponentModel"/> containing the serialized model.</returns>
		public virtual ComponentModel LoadModel(SerializationResult serializationResult, Store store, string fileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			if (store == null)
			{
				throw new ArgumentNullException("store");
			}
			return LoadModel(serializationResult, store.DefaultPartition, fileName, schemaResolver, validationController);
		}

		/// <summary>
		/// Deserialize a model from XML into the supplied <see cref="Partition"/>.
		/// </summary>
		/// <param name="serializationResult">
		/// A <see cref="SerializationResult"/> that will contain any messages produced in the course of deserialization.
		/// </param>
		/// <param name="partition">The partition to load the model into. The partition's store must have an active transaction.</param>
		/// <param name="fileName">The name of the model file.</param>
		/// <param name="schemaResolver">An <see cref="ISchemaResolver"/> returns a Schema corresponding to a namespace uri. Can be null.</param>
		/// <param name="validationController">A <see cref="ValidationController"/> that can validate the deserialized model. Can be null.</param>
		/// <returns>A <see cref="ComponentModel"/> containing the serialized model.</returns>
		public virtual ComponentModel LoadModel(SerializationResult serializationResult, Partition partition, string fileName, ISchemaResolver schemaResolver, ValidationController validationController)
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
		    // The load opens a nested transaction inside the caller's, so the caller must already
		    // have one open on this partition's store.
		    if (!partition.Store.TransactionActive)
		    {
				throw new InvalidOperationException(ComponentsDesignerDomainModel.SingletonResourceManager.GetString("MissingTransaction"));
			}
			ComponentModel modelRoot = null;
			DomainClassXmlSerializer rootXmlSerializer = Directory.GetSerializer(ComponentModel.DomainClassId);
			if (rootXmlSerializer != null)
			{
				// The model file must exist, because File.OpenRead throws when it is missing. Only
				// the diagram file is replaced by a new one when absent.
				using (FileStream stream = File.OpenRead(fileName))
				{
					// Create in a Transaction so we don't raise rules during this process.
					using (Transaction tx = partition.Store.TransactionManager.BeginTransaction("Load Model from " + fileName, true))
					{
						SerializationContext serializationContext = new SerializationContext(Directory, stream.Name, serializationResult);
						SetupMonikerResolver(serializationContext, partition.Store);
					
                        // Only read the XML if the file contains at least 5 characters
						if (stream.Length > 5)
						{
							// Files of 5 bytes or fewer are never parsed. An empty file, or one
							// holding only a 3-byte UTF-8 byte order mark, falls through and gets
							// a fresh model below.
							XmlReaderSettings settings = new XmlReaderSettings();
							try
							{
								using (XmlReader reader = XmlReader.Create(stream, settings))
								{
									reader.MoveToContent();
									// MoveToContent above skips the declaration, whitespace and
									// comments, so the reader sits on the root element. If no
									// instance is created, or it is not a ComponentModel,
									// modelRoot stays null.
									modelRoot = rootXmlSerializer.TryCreateInstance(serializationContext, reader, partition) as ComponentModel;
									if (modelRoot != null && !serializationResult.Failed)
									{
										// Uses the serializer of the created instance's actual
										// class, which may be derived from ComponentModel, to read
										// the contents.
										DomainClassXmlSerializer modelRootSerializer = Directory.GetSerializer(modelRoot.GetDomainClass().Id);
										modelRootSerializer.ReadRootElement(serializationContext, modelRoot, reader, schemaResolver);
									}
								}
							}
							catch (XmlException ex)
							{
								// Malformed XML becomes an error in the result rather than an
								// exception. Other exceptions, such as I/O errors, still reach the
								// caller.
								SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, ex);
							}
							if (serializationResult.Failed)
							{
								modelRoot = null;
								tx.Rollback();
							}
						}
						// If there was no load errors but we don't have a valid model, create an
						// empty model. This will happen when we are creating a new file or when
						// the model file is empty or corrupt.
						if (modelRoot == null && !serializationResult.Failed)
						{
							// Runs only when nothing failed. After errors the method returns null
							// instead of an empty model.
							modelRoot = CreateModelHelper(partition);
						}
						// Commits only while the transaction is still active: after errors the
						// rollback above has discarded what was read.
						if (tx.IsActive)
						{
							tx.Commit();
						}
						// Note that we don't send the total model to the diagram for notification.
						// This would result in significantly worse performance because all rules would be executed.
						// No need to setup for orphaned shape checks because we start off with an empty diagram.
					}
					// Runs after the loading transaction has been disposed, and only when loading
					// recorded no failure. A null controller skips validation.
					if (!serializationResult.Failed && validationController != null)
					{
						using (new SerializationValidationObserver(serializationResult, validationController))
						{
							// Validation messages reach serializationResult only while the
							// observer is registered, which is the span of this using block.
							validationController.Validate(partition, ValidationCategories.Load);
						}
					}
				}
			}
			return modelRoot;
		}
		/// <summary>
		/// Serialize a model into a supplied file.
		/// </summary>
		/// <param name="serializationResult">
		/// A <see cref="SerializationResult"/> that will contain any messages produced in the course of serialization.
		/// </param>
		/// <param name="modelRoot">The root of the <see cref="ComponentModel"/>.</param>
		/// <param name="fileName">The name of the file to save the document into.</param>
		/// <remarks>
		/// Does not save the optional properties with default value.
		/// Calls <see cref="SaveModel(SerializationResult,ComponentModel,string,bool)"/> with false.
		/// </remarks>
		public virtual void SaveModel(SerializationResult serializationResult, ComponentModel modelRoot, string fileName)
		{
			SaveModel(serializationResult, modelRoot, fileName, Encoding.UTF8, false);
		}
		/// <summary>
		/// Serialize a model into a supplied file.
		/// </summary>
		/// <param name="serializationResult">
		/// A <see cref="SerializationResult"/> that will contain any messages produced in the course of serialization.
		/// </param>
		/// <param name="modelRoot">The root of the <see cref="ComponentModel"/>.</param>
		/// <param name="fileName">The name of the file to save the document into.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">
		/// If false, optional properties with default values are not written.
		/// </param>
		/// <remarks>
		/// Calls <see cref="SaveModel(SerializationResult,ComponentModel,string,Encoding,bool)"/> with Encoding.UTF8.
		/// </remarks>
		public virtual void SaveModel(SerializationResult serializationResult, ComponentModel modelRoot, string fileName, bool writeOptionalPropertiesWithDefaultValue)
		{
			SaveModel(serializationResult, modelRoot, fileName, Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
		}
		/// <summary>
		/// Serialize a model into a supplied file.
		/// </summary>
		/// <param name="serializationResult">
		/// A <see cref="SerializationResult"/> that will contain any messages produced in the course of serialization.
		/// </param>
		/// <param name="modelRoot">The root of the <see cref="ComponentModel"/>.</param>
		/// <param name="fileName">The name of the file to save the document into.</param>
		/// <param name="encoding"><see cref="Encoding"/> to use when serializing file.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">
		/// If false, optional properties with default values are not written.
		/// </param>
		public virtual void SaveModel(SerializationResult serializationResult, ComponentModel modelRoot, string fileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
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
			// A result that has already failed, such as one reused from a failed load, prevents
			// any save. Nothing is written and no exception is raised.
			if (serializationResult.Failed)
			{
				return;
			}

			using (MemoryStream memoryStream = InternalSaveModel(
				serializationResult,
				modelRoot,
				fileName,
				encoding,
				writeOptionalPropertiesWithDefaultValue))
			{
				if (!serializationResult.Failed && memoryStream != null)
				{
					// The file is opened, and truncated by FileMode.Create, only after the whole
					// model has been serialized to memory without failure. A failed save therefore
					// leaves the existing file as it was.
					using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
					{
						using (BinaryWriter writer = new BinaryWriter(stream, encoding))
						{
							// The bytes already carry the chosen encoding and its preamble.
							// BinaryWriter writes a byte array as is; its encoding only affects
							// strings and chars.
							writer.Write(memoryStream.ToArray());
						}
					}
				}
			}
		}

		/// <summary>
		/// serialize the currently loaded model and populate the supplied memory stream.
		/// </summary>
		private MemoryStream InternalSaveModel(SerializationResult serializationResult, ComponentModel modelRoot, string fileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			MemoryStream memoryStream = new MemoryStream();
			DomainClassXmlSerializer rootXmlSerializer = Directory.GetSerializer(modelRoot.GetDomainClass().Id);
			if (rootXmlSerializer != null)
			{
				SerializationContext serializationContext = new SerializationContext(Directory, fileName, serializationResult);
				serializationContext.WriteOptionalPropertiesWithDefaultValue = writeOptionalPropertiesWithDefaultValue;
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.Indent = true;
				// Both writers get the same encoding, so the XML declaration matches the bytes
				// actually written.
				settings.Encoding = encoding;
				using (StreamWriter streamWriter = new StreamWriter(memoryStream, encoding))
				{
					// The XmlWriter must be disposed before the StreamWriter so that its buffered
					// output is flushed into the memory stream.
					using (XmlWriter writer = XmlWriter.Create(streamWriter, settings))
					{
						rootXmlSerializer.WriteRootElement(serializationContext, modelRoot, writer);
					}
				}
			}
			// The StreamWriter has closed this stream, but MemoryStream.ToArray still returns its
			// contents. When no serializer is registered the stream stays empty, and the save
			// methods then write a zero-length file, which a later load treats as empty and
			// replaces with a fresh model.
			return memoryStream;
		}

		/// <summary>
		/// serialize the currently loaded diagram and populate the supplied memory stream.
		/// </summary>
		private MemoryStream InternalSaveDiagram(SerializationResult serializationResult, ComponentDiagram diagram, string diagramFileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			MemoryStream memoryStream = new MemoryStream();
			DomainClassXmlSerializer rootXmlSerializer = Directory.GetSerializer(diagram.GetDomainClass().Id);
			if (rootXmlSerializer != null)
			{
				SerializationContext serializationContext = new SerializationContext(Directory, diagramFileName, serializationResult);
				serializationContext.WriteOptionalPropertiesWithDefaultValue = writeOptionalPropertiesWithDefaultValue;
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.Indent = true;
				settings.Encoding = encoding;
				using (StreamWriter streamWriter = new StreamWriter(memoryStream, encoding))
				{
					using (XmlWriter writer = XmlWriter.Create(streamWriter, settings))
					{
						rootXmlSerializer.WriteRootElement(serializationContext, diagram, writer);
					}
				}
			}
			return memoryStream;
		}
		/// <summary>
		/// Create a new ComponentModel instance.
		/// </summary>
		/// <remarks>
		/// Can be overridden in derived classes.
		/// </remarks>
		protected internal virtual ComponentModel CreateModelHelper(Partition modelPartition)
		{
			// Used when the model file is too short or yields no model and no errors were
			// recorded.
			return new ComponentModel(modelPartition);
		}

		/// <summary>
		/// Deserialize a model and a diagram from XML into a supplied Store.
		/// </summary>
		/// <param name="store">The store to load the model into. It must have an active transaction.</param>
		/// <param name="modelFileName">The name of the model file.</param>
		/// <param name="diagramFileName">The name of the diagram file.</param>
		/// <param name="schemaResolver">An <see cref="ISchemaResolver"/> returns a Schema corresponding to a namespace uri. Can be null.</param>
		/// <param name="validationController">A <see cref="ValidationController"/> that can validate the deserialized model. Can be null.</param>
		/// <returns>A <see cref="ComponentModel"/> containing the serialized model.</returns>
		public virtual ComponentModel LoadModelAndDiagram(Store store, string modelFileName, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			return LoadModelAndDiagram(new SerializationResult(), store, modelFileName, diagramFileName, schemaResolver, validationController);
		}

		/// <summary>
		/// Deserialize a model and a diagram from XML into a supplied Store.
		/// </summary>
		/// <param name="serializationResult">
		/// A <see cref="SerializationResult"/> that will contain any messages produced in the course of deserialization.
		/// </param>
		/// <param name="store">The store to load the model into. It must have an active transaction.</param>
		/// <param name="modelFileName">The name of the model file.</param>
		/// <param name="diagramFileName">The name of the diagram file.</param>
		/// <param name="schemaResolver">An <see cref="ISchemaResolver"/> returns a Schema corresponding to a namespace uri. Can be null.</param>
		/// <param name="validationController">A <see cref="ValidationController"/> that can validate the deserialized model. Can be null.</param>
		/// <returns>A <see cref="ComponentModel"/> containing the serialized model.</returns>
		public virtual ComponentModel LoadModelAndDiagram(SerializationResult serializationResult, Store store, string modelFileName, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			if (store == null)
			{
				throw new ArgumentNullException("store");
			}
			return LoadModelAndDiagram(serializationResult, store.DefaultPartition, modelFileName, store.DefaultPartition, diagramFileName, schemaResolver, validationController);
		}
		/// <summary>
		/// Deserialize a model and a diagram from XML into the supplied <see cref="Partition"/>.
		/// </summary>
		/// <param name="serializationResult">
		/// A <see cref="SerializationResult"/> that will contain any messages produced in the course of deserialization.
		/// </param>
		/// <param name="modelPartition">The partition to load the model into. The partition's store must have an active transaction.</param>
		/// <param name="modelFileName">The name of the model file.</param>
		/// <param name="diagramPartition">The partition to load the diagram into. The partition's store must have an active transaction.</param>
		/// <param name="diagramFileName">The name of the diagram file.</param>
		/// <param name="schemaResolver">An <see cref="ISchemaResolver"/> returns a Schema corresponding to a namespace uri. Can be null.</param>
		/// <param name="validationController">A <see cref="ValidationController"/> that can validate the deserialized model. Can be null.</param>
		/// <returns>A <see cref="ComponentModel"/> containing the serialized model.</returns>
		public virtual ComponentModel LoadModelAndDiagram(SerializationResult serializationResult, Partition modelPartition, string modelFileName, Partition diagramPartition, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController)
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
				throw new InvalidOperationException(ComponentsDesignerDomainModel.SingletonResourceManager.GetString("MissingTransaction"));
			}
			// LoadModel checks modelFileName and the model partition's transaction; only the
			// diagram side is checked here.
			ComponentModel modelRoot = LoadModel(serializationResult, modelPartition, modelFileName, schemaResolver, validationController);
			
			if (serializationResult.Failed)
			{
				// On a failed model load the diagram is not touched, and the returned model may be
				// null or partly read.
				return modelRoot;
			}

			ComponentDiagram diagram = null;
			DomainClassXmlSerializer rootXmlSerializer = Directory.GetSerializer(ComponentDiagram.DomainClassId);
			if (rootXmlSerializer != null)
			{
				if (!File.Exists(diagramFileName))
				{
					// If the diagram file doesn't exist then create a new diagram
					diagram = CreateDiagramHelper(diagramPartition, modelRoot);
				}
				else
				{
					using (FileStream stream = File.OpenRead(diagramFileName))
					{
						SerializationContext serializationContext = new SerializationContext(Directory, stream.Name, serializationResult);
						SetupMonikerResolver(serializationContext, diagramPartition.Store);
					
						using(Transaction tx = diagramPartition.Store.TransactionManager.BeginTransaction("LoadDiagram", true)) // Create in a Transaction so we don't raise rules during this process.
						{
							// Only read the XML if the file contains at least 5 characters
							if (stream.Length > 5)  
							{
								XmlReaderSettings settings = new XmlReaderSettings();
								try
								{
									using (XmlReader reader = XmlReader.Create(stream, settings))
									{
										reader.MoveToContent();
										diagram = rootXmlSerializer.TryCreateInstance(serializationContext, reader, diagramPartition) as ComponentDiagram;
										// Contents are read even if TryCreateInstance recorded a
										// failure. The failure check after the read then discards
										// them.
										if (diagram != null)
										{
											DomainClassXmlSerializer diagramSerializer = Directory.GetSerializer(diagram.GetDomainClass().Id);
											diagramSerializer.ReadRootElement(serializationContext, diagram, reader, schemaResolver);
										}
									}
								}
								catch (XmlException ex)
								{
									SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, ex);
								}
								
								//Something went very  wrong while deserializing the nodes and edges don't do anything.
								if (serializationResult.Failed)
								{
									diagram = null;
									// Rolls back only this nested transaction, discarding whatever
									// was read from the diagram file. The model loaded above was
									// committed in its own transaction and stays. Because Failed
									// is now set, no empty diagram is created below.
									tx.Rollback();
								}
							}
							
							// If there was no load errors but we don't have a valid diagram, create an
							// empty diagram. This will happen when we are creating a new file or when
							// the diagram file is empty or corrupt.
							if (diagram == null && !serializationResult.Failed)
							{
								diagram = CreateDiagramHelper(diagramPartition, modelRoot);
							}
							// After a rollback the transaction is no longer active, so Commit is
							// skipped.
							if (tx.IsActive)
							{
								tx.Commit();
							}
							// Note that we don't send the total model to the diagram for notification.
							// This would result in significantly worse performance because all rules would be executed.
							// No need to setup for orphaned shape checks because we start off with an empty diagram.
						}
						
						// Validate the diagram partition once the loading transaction has ended.
						if (!serializationResult.Failed && validationController != null)
						{
							using (new SerializationValidationObserver(serializationResult, validationController))
							{
								validationController.Validate(diagramPartition, ValidationCategories.Load);
							}
						}
					}
				}
				
				//Handle post deserialization fixup only if the diagram was succesfully created.
				if (diagram != null)
				{
					if (!serializationResult.Failed)
					{
						// Associate the diagram with the model.
						diagram.ModelElement = modelRoot;
						
						// Fixup diagram if in designer mode.
						diagram.PostDeserialization(true);
						
						// Look for shapes that might not be attached to their parents.
						CheckForOrphanedShapes(diagram, serializationResult);
					}
					else
					{
						// Reached only when a failure was recorded after the diagram was kept,
						// since a failed read has already cleared the diagram. The diagram is not
						// bound to the model in this case.
						diagram.PostDeserialization(false);
					}
				}
			}
			return modelRoot;
		}
		
		/// <summary>
		/// Creates a new diagram instance.
		/// </summary>
		/// <remarks>
		/// Can be overridden in deriving classes.
		/// </remarks>
        protected internal virtual ComponentDiagram CreateDiagramHelper(Partition diagramPartition, ModelElement modelRoot)
		{
			// The diagram is created unbound; LoadModelAndDiagram sets its ModelElement
			// afterwards.
			// The diagram is hooked up to the modelRoot by the diagram serialization code itself.
			return new ComponentDiagram(diagramPartition);
		}
		
		/// <summary>
		/// save both model and diagram in streams.
		/// </summary>
		/// <param name="serializationResult">
		/// A <see cref="SerializationResult"/> that will contain any messages produced in the course of serialization.
		/// </param>
		/// <param name="modelRoot">The root of the <see cref="ComponentModel"/>.</param>
		/// <param name="modelFileName">The name of the model file.</param>
		/// <param name="diagram">The <see cref="ComponentDiagram"/> (a diagram element in the DSL).</param> 
		/// <param name="diagramFileName">The name of the diagram file.</param>
		/// <remarks>
		/// Does not save the optional properties with default value.
		/// Calls <see cref="SaveModelAndDiagram(SerializationResult,ComponentModel,string,ComponentDiagram,string,bool)"/> with false.
		/// </remarks>
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, ComponentModel modelRoot, string modelFileName, ComponentDiagram diagram, string diagramFileName)
		{
			SaveModelAndDiagram(serializationResult, modelRoot, modelFileName, diagram, diagramFileName, Encoding.UTF8, false);
		}
		/// <summary>
		/// save both model and diagram in streams.
		/// </summary>
		/// <param name="serializationResult">
		/// A <see cref="SerializationResult"/> that will contain any messages produced in the course of serialization.
		/// </param>
		/// <param name="modelRoot">The root of the <see cref="ComponentModel"/>.</param>
		/// <param name="modelFileName">The name of the model file.</param>
		/// <param name="diagram">The <see cref="ComponentDiagram"/> (a diagram element in the DSL).</param> 
		/// <param name="diagramFileName">The name of the diagram file.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">
		/// If false, optional properties with default values are not written.
		/// </param>
		/// <remarks>
		/// Calls <see cref="SaveModelAndDiagram(SerializationResult,ComponentModel,string,ComponentDiagram,string,Encoding,bool)"/> with Encoding.UTF8.
		/// </remarks>
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, ComponentModel modelRoot, string modelFileName, ComponentDiagram diagram, string diagramFileName, bool writeOptionalPropertiesWithDefaultValue)
		{
			SaveModelAndDiagram(serializationResult, modelRoot, modelFileName, diagram, diagramFileName, Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
		}

		/// <summary>
		/// save both model and diagram in streams.
		/// </summary>
		/// <param name="serializationResult">
		/// A <see cref="SerializationResult"/> that will contain any messages produced in the course of serialization.
		/// </param>
		/// <param name="modelRoot">The root of the <see cref="ComponentModel"/>.</param>
		/// <param name="modelFileName">The name of the model file.</param>
		/// <param name="diagram">The <see cref="ComponentDiagram"/> (a diagram element in the DSL).</param> 
		/// <param name="diagramFileName">The name of the diagram file.</param>
		/// <param name="encoding"><see cref="Encoding"/> to use when serializing files.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">
		/// If false, optional properties with default values are not written.
		/// </param>
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, ComponentModel modelRoot, string modelFileName, ComponentDiagram diagram, string diagramFileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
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

			// Both documents are serialized to memory before either file is opened, so a
			// serialization failure in either leaves both files untouched.
			using (MemoryStream modelStream = InternalSaveModel(
				serializationResult,
				modelRoot,
				modelFileName,
				encoding,
				writeOptionalPropertiesWithDefaultValue))
			{
				// Stops before the diagram is serialized once the model has failed.
				if (serializationResult.Failed)
				{
					return;
				}
				using (MemoryStream diagramStream = InternalSaveDiagram(
					serializationResult,
					diagram,
					diagramFileName,
					encoding,
					writeOptionalPropertiesWithDefaultValue))
				{
					if (!serializationResult.Failed)
					{
						if (modelStream != null)
						{
							// The model file is written before the diagram file, so an I/O error
							// on the second leaves the first already replaced.
							using (FileStream stream = new FileStream(modelFileName, FileMode.Create, FileAccess.Write, FileShare.None))
							{
								using (BinaryWriter writer = new BinaryWriter(stream, encoding))
								{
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
		/// Serialize a diagram into a supplied file.
		/// </summary>
		/// <param name="serializationResult">
		/// A <see cref="SerializationResult"/> that will contain any messages produced in the course of serialization.
		/// </param>
		/// <param name="diagram">The <see cref="ComponentDiagram"/> (a diagram element in the DSL).</param> 
		/// <param name="diagramFileName">The name of the diagram file.</param>
		/// <remarks>
		/// Does not save the optional properties with default value.
		/// Calls <see cref="SaveDiagram(SerializationResult,ComponentDiagram,string,bool)"/> with false.
		/// </remarks>
		public virtual void SaveDiagram(SerializationResult serializationResult, ComponentDiagram diagram, string diagramFileName)
		{
			SaveDiagram(serializationResult, diagram, diagramFileName, Encoding.UTF8, false);
		}
		/// <summary>
		/// Serialize a diagram into a supplied file.
		/// </summary>
		/// <param name="serializationResult">
		/// A <see cref="SerializationResult"/> that will contain any messages produced in the course of serialization.
		/// </param>
		/// <param name="diagram">The <see cref="ComponentDiagram"/> (a diagram element in the DSL).</param> 
		/// <param name="diagramFileName">The name of the diagram file.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">
		/// If false, optional properties with default values are not written.
		/// </param>
		/// <remarks>
		/// Calls <see cref="SaveDiagram(SerializationResult,ComponentDiagram,string,Encoding,bool)"/> with Encoding.UTF8.
		/// </remarks>
		public virtual void SaveDiagram(SerializationResult serializationResult, ComponentDiagram diagram, string diagramFileName, bool writeOptionalPropertiesWithDefaultValue)
		{
			SaveDiagram(serializationResult, diagram, diagramFileName, Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
		}

		/// <summary>
		/// Serialize a diagram into a supplied file.
		/// </summary>
		/// <param name="serializationResult">
		/// A <see cref="SerializationResult"/> that will contain any messages produced in the course of serialization.
		/// </param>
		/// <param name="diagram">The <see cref="ComponentDiagram"/> (a diagram element in the DSL).</param> 
		/// <param name="diagramFileName">The name of the diagram file.</param>
		/// <param name="encoding"><see cref="Encoding"/> to use when serializing file.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">
		/// If false, optional properties with default values are not written.
		/// </param>
		public virtual void SaveDiagram(SerializationResult serializationResult, ComponentDiagram diagram, string diagramFileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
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
			using (MemoryStream memoryStream = InternalSaveDiagram(
				serializationResult,
				diagram,
				diagramFileName,
				encoding,
				writeOptionalPropertiesWithDefaultValue))
			{
				if (!serializationResult.Failed && memoryStream != null)
				{
					using (FileStream stream = new FileStream(diagramFileName, FileMode.Create, FileAccess.Write, FileShare.None))
					{
						using (BinaryWriter writer = new BinaryWriter(stream, encoding))
						{
							writer.Write(memoryStream.ToArray());
						}
					}
				}
			}
		}
		/// <summary>
		/// Retrieves a string value of the serialized modelRoot
		/// </summary>
		/// <param name="modelRoot">The <see cref="ComponentModel"/> to serialize</param>
		/// <param name="encoding">The Encoding to use when deserializing</param>
		/// <returns>The serialized modelRoot if there is a serialization error, an empty string is returned.</returns>
		public virtual string GetSerializedModelString(ComponentModel modelRoot, Encoding encoding)
		{
			string serializedString = string.Empty;
			// A null model gives an empty string rather than an exception; the same happens when
			// serialization fails.
			if (modelRoot == null)
			{
				return serializedString;
			}
			SerializationResult serializationResult = new SerializationResult();
			// The empty file name only labels the context; nothing is written to disk.
			using (MemoryStream memoryStream = InternalSaveModel(serializationResult, modelRoot, string.Empty, encoding, false))
			{
				if (!serializationResult.Failed && memoryStream != null)
				{
					// GetBuffer returns the whole backing array, which is usually longer than the
					// bytes written. For example, 300 bytes of XML may sit in a 512-byte buffer,
					// and the 212 unused zero bytes decode to trailing '\0' characters.
					char[] charBuffer = encoding.GetChars(memoryStream.GetBuffer());
					serializedString = new string(charBuffer);
					// There is a problem with /0 characters at the end of the buffer
					// so chop everything between the root tag.
					int start = serializedString.IndexOf('<');
					// With a byte order mark, the decoded text starts with U+FEFF, so '<' is at
					// index 1 and the mark is cut off. At index 0 nothing changes, and with no '<'
					// at all (IndexOf gives -1) the text is kept whole.
					if (start > 0)
					{
						serializedString = serializedString.Substring(start);	
					}
					// Removes the zero characters that come from the unused part of the buffer.
					serializedString = serializedString.TrimEnd('\0');
				}
			}
			return serializedString;
		}
		#endregion

		#region Private properties
		/// <summary>
		/// Directory containing the serializers, created on first use.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		protected virtual DomainXmlSerializerDirectory Directory
		{
			[DebuggerStepThrough]
			get
			{
				// Kept for the life of this helper, so the singleton below shares one directory
				// across all callers.
				if (directory == null)
				{
					directory = new DomainXmlSerializerDirectory();
					// Add the behavior that knows how to deserialize the Diagram.
					directory.AddBehavior(global::Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceSerializationBehavior.Instance);
					// Add the behavior that knows how to deserialize the ComponentModel domain.
					directory.AddBehavior(global::dorbevo.Modelling.Components.ComponentsDesignerSerializationBehavior.Instance);
				}
				return directory;
			}
		}
		#endregion
		#region Internal/protected members

		/// <summary>
		/// Gets the <see cref="IMonikerResolver"/>s used to resolve domain models during deserialization.
		/// </summary>
		/// <param name="store">The store.</param>
		/// <returns>A dictionary of moniker resolvers.</returns>
		/// <remarks>
		/// This method merges the monikers into the store, so the moniker resolvers must
		/// provide information to uniquely resolve each reference. Since the <see cref="SimpleMonikerResolver"/>
		/// relies on the <see cref="SerializationContext"/> for resolution, the view monikers are modified to
		/// point back to the context that is currently being used for serialization.
		/// </remarks>
		protected internal virtual IDictionary<Guid, IMonikerResolver> GetMonikerResolvers(Store store)
		{
			if (store == null)
			{
				throw new ArgumentNullException("store");
			}
			// Keys are domain model ids, one resolver each; Add throws on a repeated id.
			Dictionary<Guid, IMonikerResolver> monikerResolvers = new Dictionary<Guid, IMonikerResolver>();
			// Resolves diagrams.
			monikerResolvers.Add(CoreDesignSurfaceDomainModel.DomainModelId, new CoreDesignSurfaceSerializationBehaviorMonikerResolver(store, Directory));
			// Resolves the ComponentModel model.
			monikerResolvers.Add(ComponentsDesignerDomainModel.DomainModelId, new ComponentsDesignerSerializationBehaviorMonikerResolver(store, Directory));

			return monikerResolvers;
		}

		/// <summary>
		/// Sets the serialization context on an auto-generated MonikerResolver, if the one
		/// that we use isn't already present.
		/// </summary>
		/// <param name="serializationContext">
		/// The <see cref="SerializationContext"/>.
		/// </param>
		/// <param name="store">
		/// The <see cref="Store"/>.
		/// </param>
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

			// New resolvers are built on every call, but one is added to the store only when the
			// store has none for that domain model. An existing resolver is kept.
			IDictionary<Guid, IMonikerResolver> monikerResolvers = GetMonikerResolvers(store);
			foreach (KeyValuePair<Guid, IMonikerResolver> pair in monikerResolvers)
			{
				IMonikerResolver resolver = store.FindMonikerResolver(pair.Key);
				if (resolver == null)
				{
					resolver = pair.Value;
					// Serialization context is introduced during deserialization of the file and attached
					// to the existing instances of SimpleMonikerResolver which were deserialized and added
					// to the store
					store.AddMonikerResolver(pair.Key, resolver);
				}
				// Every load points simple resolvers at the current context, including ones
				// already in the store, so references resolve against the file now being read.
				SimpleMonikerResolver simpleMonikerResolver = resolver as SimpleMonikerResolver;
				if (simpleMonikerResolver != null)
				{
					((SimpleMonikerResolver)resolver).SerializationContext = serializationContext;
				}
			}
		}
		#endregion

		#region ComponentsDesignerSerializationHelperBase class members
		/// <summary>
		/// Helper class to wire-up validation notification for the duration of validation.
		/// </summary>
		private sealed class SerializationValidationObserver : ValidationMessageObserver, IDisposable
		{
			private SerializationResult serializationResult;
			private ValidationController validationController;
			
			/// <summary>
			/// Constructor
			/// </summary>
			internal SerializationValidationObserver(SerializationResult serializationResult, ValidationController validationController)
			{
				this.serializationResult = serializationResult;
				this.validationController = validationController;
				// Registers on construction and only Dispose unregisters. The observer must be
				// disposed to stop it receiving messages from later validations.
				this.validationController.AddObserver(this);
			}
			
			/// <summary>
			/// Destructor
			/// </summary>
			~SerializationValidationObserver()
			{
				// The finalizer path passes false and leaves the controller alone, since other
				// managed objects may already have been finalized.
				Dispose(false);
			}

			/// <summary>
			/// Registers new validation issues in the SerializationResult.
			/// </summary>
			protected override void OnValidationMessageAdded(ValidationMessage addedMessage)
			{
				// After Dispose the result is null, so messages that arrive late are dropped.
				if (addedMessage != null && serializationResult != null)
				{
					SerializationUtilities.AddValidationMessage(serializationResult, addedMessage);
				}
				base.OnValidationMessageAdded (addedMessage);
			}
			
			#region IDisposable Members
			/// <summary>
			/// Called to dispose of any resources for this instance.
			/// </summary>
			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
			
			private void Dispose(bool disposing)
			{
				// A second Dispose finds the controller null and does nothing more.
				if (disposing && validationController != null)
				{
					validationController.RemoveObserver(this);
					validationController = null;
				}
				serializationResult = null;
			}
			#endregion
		}
		
		/// <summary>
		/// Iterator to locate orphaned shapes.
		/// </summary>
		private class OrphanedShapeIterator : IShapeIterator
		{
			private List<ShapeElement> orphanedShapes;
			private Diagram diagram;
			
			internal OrphanedShapeIterator(List<ShapeElement> orphanedShapes, Diagram diagram)
			{
				this.orphanedShapes = orphanedShapes;
				this.diagram = diagram;
			}

			/// <summary>
			/// Only collects. The repair runs after IterateShapes has finished, so OnOrphaned never
			/// runs during the walk.
			/// </summary>
			public void OnShape(ShapeElement shape)
			{
				if (diagram.IsOrphaned(shape))
				{
					orphanedShapes.Add(shape);
				}
			}
		}

		/// <summary>
		/// Figures out what shapes are orphaned and asks them to do a light weight recreation of themselves.
		/// </summary>
		/// <param name="diagram">The diagram</param>
		/// <param name="serializationResult">Receives the messages; the walk stops once it has failed</param>
		protected virtual void CheckForOrphanedShapes(Diagram diagram, SerializationResult serializationResult )
		{
			List<ShapeElement> orphanedShapes = new List<ShapeElement>();
			diagram.IterateShapes(new OrphanedShapeIterator(orphanedShapes, diagram));

			// Walk and check orphanedShapes
			foreach (ShapeElement shape in orphanedShapes)
			{
				// Once a repair records a failure, the remaining shapes are left as they are. With
				// no orphaned shapes the loop does nothing.
				if (serializationResult.Failed)
				{
					break;
				}
				shape.OnOrphaned(serializationResult);
			}
		}
		#endregion // ComponentsDesignerSerializationHelperBase class members
	}
	#endregion // ComponentsDesignerSerializationHelperBase class

	#region ComponentsDesignerSerializationHelper class
	/// <summary>
	/// Object that can serialize and deserialize a <see cref="ComponentModel"/> model and a <see cref="ComponentDiagram"/> diagram as 
	/// two separate files.
	/// </summary>
	public sealed class ComponentsDesignerSerializationHelper : ComponentsDesignerSerializationHelperBase
	{
		#region Constructors

		private static ComponentsDesignerSerializationHelper instance;
		
		private ComponentsDesignerSerializationHelper()
		{
		}
		#endregion

		#region Class members

		#region Instance

		/// <summary>
		/// Provides a singleton instance of a <see cref="ComponentsDesignerSerializationHelper"/>.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static ComponentsDesignerSerializationHelper Instance
		{
			[DebuggerStepThrough]
			get
			{
				// Created on first access; the private constructor means no other code can build
				// an instance.
				if (instance == null)
				{
					instance = new ComponentsDesignerSerializationHelper();
				}
				return instance;
			}
		}
		#endregion

		#endregion
	}
	#endregion // ComponentsDesignerSerializationHelper class
}
