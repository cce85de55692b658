using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Diagnostics;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;

#pragma warning disable 1591 // do not generate warnings for missing xml code comments

namespace dorbevo.Modelling.StateDiagrams
{
	#region StateDiagramsSerializationHelperBase
	/// <summary>
	/// Base class for StateDiagramsSerializationHelper
	/// </summary>
	public abstract class StateDiagramsSerializationHelperBase
	{

		#region Constructor
		/// <summary>
		/// Protected constructor to allow derived classes to create this class directly.
		/// </summary>
		protected StateDiagramsSerializationHelperBase()
		{
		}
		#endregion // Constructor


		#region Load/Save Methods

		#region Model Only no validation

		/// <summary>
		/// Loads an XML model representation into a <see cref="StateGraph"/>.
		/// </summary>
		/// <param name="store">Store in which to load the model.</param>
		/// <param name="fileName">Path to file containing model serialized in XML.</param>
		/// <returns>Root model element of type StateGraph loaded.</returns>
		public virtual StateGraph LoadModel(Store store, string fileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			if (store == null)
				throw new ArgumentNullException("store");

			// Errors land in a result the caller never sees. Only the returned root shows the
			// outcome.
			SerializationResult serializationResult = new SerializationResult();
			
			return LoadModel(serializationResult, store.DefaultPartition, fileName, schemaResolver, validationController);
		}

		/// <summary>
		/// Loads an XML model representation into a <see cref="StateGraph"/>.
		/// </summary>
		/// <param name="serializationResult">Result of load process</param>
		/// <param name="store">Store in which to load the model.</param>
		/// <param name="fileName">Path to file containing model serialized in XML.</param>
		/// <returns>Root model element of type StateGraph loaded.</returns>
		public virtual StateGraph LoadModel(SerializationResult serializationResult, Store store, string fileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			if (store == null)
				throw new ArgumentNullException("store");
			
			return LoadModel(serializationResult, store.DefaultPartition, fileName, schemaResolver, validationController);
		}

		/// <summary>
		/// Loads an XML model representation into a <see cref="StateGraph"/>.
		/// </summary>
		/// <param name="serializationResult">Result of load process</param>
		/// <param name="partition">Partition to load the model into.</param>
		/// <param name="fileName">Path to file containing model serialized in XML.</param>
		/// <returns>Root model element of type StateGraph loaded.</returns>
		public virtual StateGraph LoadModel(SerializationResult serializationResult, Partition partition, string fileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			if (serializationResult == null)
				throw new ArgumentNullException("serializationResult");

			if (partition == null)
				throw new ArgumentNullException("partition");

			// An empty file name is rejected with the same exception as null.
			if (String.IsNullOrEmpty(fileName))
				throw new ArgumentNullException("fileName");

			if (!partition.Store.TransactionActive)
				throw new InvalidOperationException(StateDiagramsDomainModel.SingletonResourceManager.GetString("MissingTransaction"));

			StateGraph modelRoot = null;

			DomainClassXmlSerializer xmlSerializer = Directory.GetSerializer(StateGraph.DomainClassId);

			// With no serializer registered for StateGraph, the file is never opened and null is
			// returned.
			if (xmlSerializer != null) //the null serializer is always last
			{
				using (FileStream fileStream = File.OpenRead(fileName))
				{
					// This transaction nests inside the caller's active transaction, which is
					// required above.
					using (Transaction transaction = partition.Store.TransactionManager.BeginTransaction("Load Model from " + fileName, true))
					{
						SerializationContext serializationContext = new SerializationContext(Directory, fileStream.Name, serializationResult);
						SetupMonikerResolver(serializationContext, partition.Store);
					   
						// Files of 5 bytes or fewer, including empty files, are not read. They
						// fall through to CreateModelHelper and yield an empty StateGraph.
						if (fileStream.Length > 5) //root tag (i.e. "<Foo />") needs at least five chars
						{
							XmlReaderSettings xrs = new XmlReaderSettings();
							try
							{
								using (XmlReader xmlReader = XmlReader.Create(fileStream, xrs))
								{
									// Moves past the declaration, whitespace and comments to the
									// root element, so TryCreateInstance sees the root tag.
									xmlReader.MoveToContent();
									modelRoot = xmlSerializer.TryCreateInstance(serializationContext, xmlReader, partition) as StateGraph;
									// The root's content is read only when an instance was created
									// and no errors were recorded so far. The root's own domain
									// class picks the serializer, which may be a subclass of
									// StateGraph.
									if (modelRoot != null && !serializationResult.Failed)
									{
										DomainClassXmlSerializer rootXmlSerializer = Directory.GetSerializer( modelRoot.GetDomainClass().Id );
										rootXmlSerializer.ReadRootElement( serializationContext, modelRoot, xmlReader, schemaResolver );
									}
								}
							}
							catch (XmlException ex)
							{
								//this exception should be treated as any other exception
								SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, ex);
							}
							if (serializationResult.Failed)
							{
								modelRoot = null;
								transaction.Rollback();
							}
						}
					
						// An empty model is created only when nothing failed. With errors, what
						// was read is rolled back and null is returned.
						if (modelRoot == null && !serializationResult.Failed)
						{
							modelRoot = CreateModelHelper(partition);
						}

						if (transaction.IsActive)
						{
							transaction.Commit();
						}
					} // using Transaction transaction = partition.Store.TransactionManager.BeginTransaction(
				
					// Validation runs after the load transaction has committed, and only when the
					// load succeeded. It covers the whole partition, not just modelRoot.
					if (!serializationResult.Failed && validationController != null)
					{
						// The observer copies validation messages into serializationResult while
						// it is registered. Disposing it unregisters it from the controller.
						using (SerializationValidationObserver validationObserver = new SerializationValidationObserver(serializationResult, validationController))
						{
							validationController.Validate(partition, ValidationCategories.Load);
						}
					}
				} // using (FileStream fileStream = File.OpenRead(fileName))
			}
			return modelRoot;
		}

		/// <summary>
		/// Save a <see cref="StateGraph"/> to XML and store it in a specified disk file.
		/// </summary>
		/// <param name="serializationResult">Result of save process.</param>
		/// <param name="modelRoot">Model element of type StateGraph to store.</param>
		/// <param name="fileName">Path to file where model will be serialized in XML.</param>
		public virtual void SaveModel(SerializationResult serializationResult, StateGraph modelRoot, string fileName)
		{
			SaveModel(serializationResult, modelRoot, fileName, Encoding.UTF8, false);
		}

		/// <summary>
		/// Save a <see cref="StateGraph"/> to XML and store it in a specified disk file.
		/// </summary>
		/// <param name="serializationResult">Result of save process.</param>
		/// <param name="modelRoot">Model element of type StateGraph to store.</param>
		/// <param name="fileName">Path to file where model will be serialized in XML.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">If value is false, only writes properties on optional elements if the value of the property is different than the default value contained in the meta model.</param>
		public virtual void SaveModel(SerializationResult serializationResult, StateGraph modelRoot, string fileName, bool writeOptionalPropertiesWithDefaultValue)
		{
			SaveModel(serializationResult, modelRoot, fileName, Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
		}

		/// <summary>
		/// Save a <see cref="StateGraph"/> to XML and store it in a specified disk file.
		/// </summary>
		/// <param name="serializationResult">Result of save process.</param>
		/// <param name="modelRoot">Model element of type StateGraph to store.</param>
		/// <param name="fileName">Path to file where model will be serialized in XML.</param>
		/// <param name="encoding">Encoding used for saving the model.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">If value is false, only writes properties on optional elements if the value of the property is different than the default value contained in the meta model.</param>
		public virtual void SaveModel(SerializationResult serializationResult, StateGraph modelRoot, string fileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			if (serializationResult == null)
				throw new ArgumentNullException("serializationResult");

			if (modelRoot == null)
				throw new ArgumentNullException("modelRoot");

			if (String.IsNullOrEmpty(fileName))
				throw new ArgumentNullException("fileName");

			// A result that already holds errors makes this a no-op, and no file is touched.
			if (serializationResult.Failed)
				return;

			// The model is serialized into memory first. The target file is only opened, and
			// truncated by FileMode.Create, when no errors were recorded, so a failed save leaves
			// the existing file unchanged.
			using (MemoryStream blobStreamModel = InternalSaveModel(serializationResult, modelRoot, fileName, encoding, writeOptionalPropertiesWithDefaultValue))
			{
				if (!serializationResult.Failed && blobStreamModel != null)
				{
					using (FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
					{
						using (BinaryWriter writer = new BinaryWriter(fileStream, encoding))
						{
							// BinaryWriter.Write(byte[]) copies the bytes as they are. The text
							// encoding was already applied by the StreamWriter in
							// InternalSaveModel.
							writer.Write(blobStreamModel.ToArray());
						}
					}
				}
			}
		}

		/// <summary>
		/// Always returns a non-null stream. It is empty when no serializer is registered for the
		/// root's domain class. fileName only goes into the serialization context; nothing is
		/// written to that path here.
		/// </summary>
		private MemoryStream InternalSaveModel(SerializationResult serializationResult, StateGraph modelRoot, string fileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			MemoryStream blobStreamModel = new MemoryStream();
			DomainClassXmlSerializer xmlSerializerModel = Directory.GetSerializer(modelRoot.GetDomainClass().Id);
			if (xmlSerializerModel != null) //the null serializer is always last
			{
				SerializationContext serializationContext = new SerializationContext(Directory, fileName, serializationResult);
				serializationContext.WriteOptionalPropertiesWithDefaultValue = writeOptionalPropertiesWithDefaultValue;

				XmlWriterSettings xws = new XmlWriterSettings();
				xws.Indent = true;
				xws.Encoding = encoding;
				// Disposing the StreamWriter also closes blobStreamModel. ToArray and GetBuffer
				// still return the bytes after that.
				using (StreamWriter streamWriter = new StreamWriter(blobStreamModel, encoding))
				{
					using (XmlWriter xmlWriter = XmlWriter.Create(streamWriter, xws))
					{
						xmlSerializerModel.WriteRootElement(serializationContext, modelRoot, xmlWriter);
					}
				}
			}
			return blobStreamModel;
		}

		/// <summary>
		/// Always returns a non-null stream. It is empty when no serializer is registered for the
		/// diagram's domain class.
		/// </summary>
		private MemoryStream InternalSaveDiagram(SerializationResult serializationResult, StateDiagram diagram, string diagramFileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			MemoryStream blobStreamDiagram = new MemoryStream();
			DomainClassXmlSerializer xmlSerializerDiagram = Directory.GetSerializer(diagram.GetDomainClass().Id);
			if (xmlSerializerDiagram != null) //the null serializer is always last
			{
				SerializationContext serializationContext = new SerializationContext(Directory, diagramFileName, serializationResult);
				serializationContext.WriteOptionalPropertiesWithDefaultValue = writeOptionalPropertiesWithDefaultValue;

				XmlWriterSettings xws = new XmlWriterSettings();
				xws.Indent = true;
				xws.Encoding = encoding;
				using (StreamWriter streamWriter = new StreamWriter(blobStreamDiagram, encoding))
				{
					using (XmlWriter xmlWriter = XmlWriter.Create(streamWriter, xws))
					{
						xmlSerializerDiagram.WriteRootElement(serializationContext, diagram, xmlWriter);
					}
				}
			}
			return blobStreamDiagram;
		}

		#endregion Model Only no validation
		#region Backwards compatibility methods
		/// <summary>
		/// Backwards compatibility: Creates an empty stateGraph
		/// </summary>
		/// <param name="modelPartition">The partition to create the model in</param>
		/// <returns>The model</returns>
		protected internal virtual StateGraph CreateModelHelper(Partition modelPartition)
		{
			// Called when the model file is 5 bytes or shorter, or when no StateGraph instance
			// could be created from it.
			StateGraph stateGraph = new StateGraph(modelPartition);

			return stateGraph;
		}
		#endregion // Backwards compatibility methods
		#region Model and diagram methods

		#region Model and Diagram no validation

		/// <summary>
		/// Loads an XML model representation into a <see cref="StateGraph"/> and XML diagram representation into a <see cref="StateDiagram"/>.
		/// </summary>
		/// <param name="store">Store in which to load the model and diagram.</param>
		/// <param name="modelFileName">Path to file containing model serialized in XML.</param>
		/// <param name="diagramFileName">Path to file containing diagram serialized in XML.</param>
		/// <returns>Model element loaded.</returns>
		public virtual StateGraph LoadModelAndDiagram(Store store, string modelFileName, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			// Errors land in a result the caller never sees. Only the returned model root shows
			// the outcome.
			SerializationResult ignored = new SerializationResult();
			return LoadModelAndDiagram(ignored, store, modelFileName, diagramFileName, schemaResolver, validationController);
		}

		/// <summary>
		/// Loads an XML model representation into a <see cref="StateGraph"/> and XML diagram representation into a <see cref="StateDiagram"/>.
		/// </summary>
		/// <param name="serializationResult">Result of load process</param>
		/// <param name="store">Store to load the model and diagram into.</param>
		/// <param name="modelFileName">Path to file containing model serialized in XML.</param>
		/// <param name="diagramFileName">Path to file containing diagram serialized in XML.</param>
		/// <returns>Model element loaded.</returns>
		public virtual StateGraph LoadModelAndDiagram(SerializationResult serializationResult, Store store, string modelFileName, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			if (store == null)
				throw new ArgumentNullException("store");

			// Model and diagram both go into the store's default partition.
			return LoadModelAndDiagram(serializationResult, store.DefaultPartition, modelFileName, store.DefaultPartition, diagramFileName, schemaResolver, validationController);
		}

		/// <summary>
		/// Loads an XML model representation into a <see cref="StateGraph"/> and XML diagram representation into a <see cref="StateDiagram"/>.
		/// </summary>
		/// <param name="serializationResult">Result of load process</param>
		/// <param name="modelPartition">Partition to load the model into.</param>
		/// <param name="modelFileName">Path to file containing model serialized in XML.</param>
		/// <param name="diagramPartition">Partition to load the diagram into.</param>
		/// <param name="diagramFileName">Path to file containing diagram serialized in XML.</param>
		/// <returns>Model element loaded.</returns>
		public virtual StateGraph LoadModelAndDiagram(SerializationResult serializationResult, Partition modelPartition, string modelFileName, Partition diagramPartition, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			if (serializationResult == null)
				throw new ArgumentNullException("serializationResult");

			if (modelPartition == null)
				throw new ArgumentNullException("modelPartition");

			if (diagramPartition == null)
				throw new ArgumentNullException("diagramPartition");

			// modelFileName is checked by LoadModel.
			if (String.IsNullOrEmpty(diagramFileName))
				throw new ArgumentNullException("diagramFileName");

			if (!diagramPartition.Store.TransactionActive)
				throw new InvalidOperationException(StateDiagramsDomainModel.SingletonResourceManager.GetString("MissingTransaction"));

			// The model is loaded and validated first. If that fails, the diagram file is never
			// opened and the model root, possibly null, is returned.
			StateGraph modelRoot = LoadModel( serializationResult, modelPartition, modelFileName, schemaResolver, validationController );			
			
			if (serializationResult.Failed)
				return modelRoot;

			StateDiagram diagram = null;

			DomainClassXmlSerializer xmlSerializer = Directory.GetSerializer(StateDiagram.DomainClassId);
			if (xmlSerializer != null)
			{
				// A missing diagram file is not an error. A new diagram is created and no load
				// validation runs on the diagram partition.
				if (!File.Exists(diagramFileName))
				{
					//no diagram found, create a new one
					diagram = CreateDiagramHelper(diagramPartition, modelRoot);
				}
				else
				{
					using (FileStream fileStreamDiagram = File.OpenRead(diagramFileName))
					{
						SerializationContext serializationContextDiagram = new SerializationContext(Directory, fileStreamDiagram.Name, serializationResult);
						SetupMonikerResolver(serializationContextDiagram, diagramPartition.Store);

						using (Transaction transaction = diagramPartition.Store.TransactionManager.BeginTransaction("LoadDiagram", true))
						{
							// A diagram file of 5 bytes or fewer is not read. A new diagram is
							// then created below.
							if (fileStreamDiagram.Length > 5 ) //root tag (i.e. "<Foo />") needs at least five chars
							{
								XmlReaderSettings xrs = new XmlReaderSettings();
								try
								{
									using (XmlReader xmlReader = XmlReader.Create(fileStreamDiagram, xrs))
									{
										xmlReader.MoveToContent();
										diagram = xmlSerializer.TryCreateInstance(serializationContextDiagram, xmlReader, diagramPartition) as StateDiagram;
										if ( diagram != null )
										{
											DomainClassXmlSerializer rootXmlSerializer = Directory.GetSerializer( diagram.GetDomainClass().Id );
											rootXmlSerializer.ReadRootElement(serializationContextDiagram, diagram, xmlReader, schemaResolver);
										}
									}
								}
								catch (XmlException ex)
								{
									//this exception should be treated as any other exception
									SerializationUtilities.AddMessage(serializationContextDiagram, SerializationMessageKind.Error, ex);
								}

								//Diagram deserialization (xml) failed, but maybe model deserialization succeeded.
								if (serializationResult.Failed)
								{
									// Rolling back discards every element the partial diagram read
									// created. Failed stays set, so no new diagram is created
									// below and the diagram is not linked to the model. After the
									// rollback IsActive is false, so no commit happens.
									diagram = null;

									//ignore all diagram changes
									transaction.Rollback();
								}
							}

							if (diagram == null && !serializationResult.Failed)
							{
								//no diagram could be read, create a new one
								diagram = CreateDiagramHelper(diagramPartition, modelRoot);
							}

							//We need to commit diagram creation transaction before pending message transaction creation commit.
							if (transaction.IsActive)
							{
								transaction.Commit();
							}
						} // using (Transaction transaction = diagramPartition.Store.TransactionManager.BeginTransaction("LoadDiagram"))
						
						if (!serializationResult.Failed && validationController != null)
						{
							using (SerializationValidationObserver validationObserver = new SerializationValidationObserver(serializationResult, validationController))
							{
								// Only the diagram partition is validated here. With the Store
								// overloads it is the same partition the model was loaded into.
								validationController.Validate(diagramPartition, ValidationCategories.Load);
							}
						}
					} // using (FileStream fileStreamDiagram = File.OpenRead(diagramFileName))
				}

				// The diagram is linked to modelRoot before PostDeserialization and the orphan
				// check run. A diagram newly created because the file was missing or too short is
				// linked here too. This runs outside the transactions opened here, inside the
				// caller's transaction that the check at the top requires.
				if (diagram != null)
				{
					if (!serializationResult.Failed)
					{
						(diagram as PresentationElement).ModelElement = modelRoot;

						diagram.PostDeserialization(true);

						CheckForOrphanedShapes(diagram as Diagram, serializationResult);
					}
					else
					{
						// This branch is reached when errors were recorded after the diagram
						// survived. The diagram stays unlinked from modelRoot.
						diagram.PostDeserialization(false);
					}
				}
			}

			return modelRoot;
		}

		/// <summary>
		/// Backwards compatibility: Creates a diagram with no shapes
		/// </summary>
		/// <param name="diagramPartition">The diagram partition</param>
		/// <param name="modelRoot">The model</param>
		/// <returns>The diagram object</returns>
		protected internal virtual StateDiagram CreateDiagramHelper(Partition diagramPartition, ModelElement modelRoot)
		{
			// modelRoot is not used here. The caller links the diagram to the model after loading.
			StateDiagram diagram = new StateDiagram(diagramPartition);
			return diagram;
		}
        
		/// <summary>
		/// Save a <see cref="StateGraph"/> to XML and store it in a specified disk file and
		/// save diagram representation of the <see cref="StateGraph"/> to XML and store it in a specified disk file.
		/// </summary>
		/// <param name="serializationResult">Result of save process.</param>
		/// <param name="modelRoot">Model element to store.</param>
		/// <param name="modelFileName">Path to file where model will be serialized in XML.</param>
		/// <param name="diagram">Diagram element of type <see cref="StateDiagram"/> to store.</param>
		/// <param name="diagramFileName">Path to file where diagram will be serialized in XML.</param>
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, StateGraph modelRoot, string modelFileName, StateDiagram diagram, string diagramFileName)
		{
			SaveModelAndDiagram(serializationResult, modelRoot, modelFileName, diagram, diagramFileName, Encoding.UTF8, false);
		}

		/// <summary>
		/// Save a <see cref="StateGraph"/> to XML and store it in a specified disk file and
		/// save diagram representation of the <see cref="StateGraph"/> to XML and store it in a specified disk file.
		/// </summary>
		/// <param name="serializationResult">Result of save process.</param>
		/// <param name="modelRoot">Model element to store.</param>
		/// <param name="modelFileName">Path to file where model will be serialized in XML.</param>
		/// <param name="diagram">Diagram element of type <see cref="StateDiagram"/> to store.</param>
		/// <param name="diagramFileName">Path to file where diagram will be serialized in XML.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">If value is false, only writes properties on optional elements if the value of the property is different than the default value contained in the meta model.</param>
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, StateGraph modelRoot, string modelFileName, StateDiagram diagram, string diagramFileName, bool writeOptionalPropertiesWithDefaultValue)
		{
			SaveModelAndDiagram(serializationResult, modelRoot, modelFileName, diagram, diagramFileName, Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
		}

		/// <summary>
		/// Save a <see cref="StateGraph"/> to XML and store it in a specified disk file and
		/// save diagram representation of the <see cref="StateGraph"/> to XML and store it in a specified disk file.
		/// </summary>
		/// <param name="serializationResult">Result of save process.</param>
		/// <param name="modelRoot">Model element to store.</param>
		/// <param name="modelFileName">Path to file where model will be serialized in XML.</param>
		/// <param name="diagram">Diagram element of type <see cref="StateDiagram"/> to store.</param>
		/// <param name="diagramFileName">Path to file where diagram will be serialized in XML.</param>
		/// <param name="encoding">Encoding used for saving the model and diagram.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">If value is false, only writes properties on optional elements if the value of the property is different than the default value contained in the meta model.</param>
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, StateGraph modelRoot, string modelFileName, StateDiagram diagram, string diagramFileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			if (serializationResult == null)
				throw new ArgumentNullException("serializationResult");

			if (String.IsNullOrEmpty(modelFileName))
				throw new ArgumentNullException("modelFileName");

			if (diagram == null)
				throw new ArgumentNullException("diagram");

			if (String.IsNullOrEmpty(diagramFileName))
				throw new ArgumentNullException("diagramFileName");

			// A result that already holds errors makes this a no-op, and no file is touched.
			if (serializationResult.Failed)
				return;

			// Both model and diagram are serialized to memory before either file is opened. An
			// error in either one means neither file is written.
			using (MemoryStream blobStreamModel = InternalSaveModel(serializationResult, modelRoot, modelFileName, encoding, writeOptionalPropertiesWithDefaultValue))
			{
				// Returning here means the diagram is never serialized when the model fails.
				if (serializationResult.Failed)
					return;

				using (MemoryStream blobStreamDiagram = InternalSaveDiagram(serializationResult, diagram, diagramFileName, encoding, writeOptionalPropertiesWithDefaultValue))
				{
					if (!serializationResult.Failed)
					{
						if (blobStreamModel != null)
						{
							using (FileStream fileStreamModel = new FileStream(modelFileName, FileMode.Create, FileAccess.Write, FileShare.None))
							{
								using (BinaryWriter modelWriter = new BinaryWriter(fileStreamModel, encoding))
								{
									modelWriter.Write(blobStreamModel.ToArray());
								}
							}
						}

						if (blobStreamDiagram != null)
						{
							using (FileStream fileStreamDiagram = new FileStream(diagramFileName, FileMode.Create, FileAccess.Write, FileShare.None))
							{
								using (BinaryWriter diagramWriter = new BinaryWriter(fileStreamDiagram, encoding))
								{
									diagramWriter.Write(blobStreamDiagram.ToArray());
								}
							}
						}
					}
				}
			}
		}
		#endregion // Model and Diagram no validation

		#endregion // Model and diagram methods

		#region Diagram Only

		#region Diagram only no validation

		/// <summary>
		/// Save <see cref="StateDiagram"/> to XML and store it in a specified disk file.
		/// </summary>
		/// <param name="serializationResult">Result of save process.</param>
		/// <param name="diagram">Diagram element of type StateDiagram to store.</param>
		/// <param name="diagramFileName">Path to file where diagram will be serialized in XML.</param>
		public virtual void SaveDiagram(SerializationResult serializationResult, StateDiagram diagram, string diagramFileName)
		{
			SaveDiagram(serializationResult, diagram, diagramFileName, Encoding.UTF8, false);
		}

		/// <summary>
		/// Save <see cref="StateDiagram"/> to XML and store it in a specified disk file.
		/// </summary>
		/// <param name="serializationResult">Result of save process.</param>
		/// <param name="diagram">Diagram element of type StateDiagram to store.</param>
		/// <param name="diagramFileName">Path to file where diagram will be serialized in XML.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">If value is false, only writes properties on optional elements if the value of the property is different than the default value contained in the meta model.</param>
		public virtual void SaveDiagram(SerializationResult serializationResult, StateDiagram diagram, string diagramFileName, bool writeOptionalPropertiesWithDefaultValue)
		{
			SaveDiagram(serializationResult, diagram, diagramFileName, Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
		}

		/// <summary>
		/// Save <see cref="StateDiagram"/> to XML and store it in a specified disk file.
		/// </summary>
		/// <param name="serializationResult">Result of save process.</param>
		/// <param name="diagram">Diagram element of type StateDiagram to store.</param>
		/// <param name="diagramFileName">Path to file where diagram will be serialized in XML.</param>
		/// <param name="encoding">Encoding used for saving the model and diagram.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">If value is false, only writes properties on optional elements if the value of the property is different than the default value contained in the meta model.</param>
		public virtual void SaveDiagram(SerializationResult serializationResult, StateDiagram diagram, string diagramFileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			if (serializationResult == null)
				throw new ArgumentNullException("serializationResult");

			if (diagram == null)
				throw new ArgumentNullException("diagram");

			if (String.IsNullOrEmpty(diagramFileName))
				throw new ArgumentNullException("diagramFileName");

			// A result that already holds errors makes this a no-op, and no file is touched.
			if (serializationResult.Failed)
				return;

			using (MemoryStream blobStreamDiagram = InternalSaveDiagram(serializationResult, diagram, diagramFileName, encoding, writeOptionalPropertiesWithDefaultValue))
			{
				if (!serializationResult.Failed && blobStreamDiagram != null)
				{
					using (FileStream fileStreamDiagram = new FileStream(diagramFileName, FileMode.Create, FileAccess.Write, FileShare.None))
					{
						using (BinaryWriter writer = new BinaryWriter(fileStreamDiagram, encoding))
						{
							writer.Write(blobStreamDiagram.ToArray());
						}
					}

				}
			}
		}
		#endregion // Digram only no validation

		#endregion //Diagram only
		#endregion
		#region Misc members

		/// <summary>
		/// Returns the serialized XML of the <see cref="StateGraph"/>.
		/// </summary>
		/// <param name="modelRoot">Model element of type StateGraph to store</param>
		/// <param name="encoding">Encoding to use in case of codepage issues.</param>
		public virtual string GetSerializedModelString(StateGraph modelRoot, Encoding encoding)
		{
			// A null model yields an empty string rather than an exception.
			string serializedModel = String.Empty;
			if (modelRoot == null)
				return serializedModel;

			//the model but WITHOUT the diagram
			SerializationResult serializationResult = new SerializationResult();
			// String.Empty only names the target in the serialization context; no file is written.
			using (MemoryStream blobStreamModel = InternalSaveModel(serializationResult, modelRoot, String.Empty, encoding, false))
			{
				if (!serializationResult.Failed && blobStreamModel != null)
				{
					// GetBuffer returns the whole internal buffer, including unused capacity past
					// the written length, and that spare capacity decodes to '\0' characters.
					char[] chars = encoding.GetChars(blobStreamModel.GetBuffer());
					serializedModel = new string(chars);

					// remove the xml header
					int ind = serializedModel.IndexOf('<');
					if (ind > 0)
						serializedModel = serializedModel.Substring(ind);

					// Strips the zero padding that GetBuffer brought in. For example, 300 bytes
					// written into a 512-byte buffer leave 212 trailing '\0' characters.
					serializedModel = serializedModel.TrimEnd('\0');
				}
			}

			return serializedModel;
		}
		#endregion

		#region Properties

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private DomainXmlSerializerDirectory directory;

		/// <summary>
		/// Returns a <see cref="DomainXmlSerializerDirectory"/> object that contains domain XML serializers.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		protected virtual DomainXmlSerializerDirectory Directory
		{
			[DebuggerStepThrough]
			get
			{
				// Built once per helper instance on first use, then reused for every load and
				// save.
				if (directory == null)
				{
					directory = new DomainXmlSerializerDirectory();
					
					directory.AddBehavior(CoreDesignSurfaceSerializationBehavior.Instance);
					directory.AddBehavior(StateDiagramsSerializationBehavior.Instance);
				}
				return directory;
			}
		}

		#endregion //Properties

		#region Helpers

		/// <summary>
		/// Return a dictionary of monikers resolvers, indexed by domain model Id
		/// </summary>
		/// <param name="store">The store from which the monikers are resolved</param>
		/// <returns>A dictionary of monikers resolvers</returns>
		protected internal virtual IDictionary<Guid, IMonikerResolver> GetMonikerResolvers(Store store)
		{
			if (store == null)
				throw new ArgumentNullException("store");
			
			// New resolver objects are built on every call. SetupMonikerResolver adds them to the
			// store only for domain models that have none yet.
			Dictionary<Guid, IMonikerResolver> monikerResolvers = new Dictionary<Guid, IMonikerResolver>();
			monikerResolvers.Add(CoreDesignSurfaceDomainModel.DomainModelId, new CoreDesignSurfaceSerializationBehaviorMonikerResolver(store, Directory));
			monikerResolvers.Add(StateDiagramsDomainModel.DomainModelId, new StateDiagramsSerializationBehaviorMonikerResolver(store, Directory));
			return monikerResolvers;
		}

		/// <summary>
		/// Sets the moniker resolver of the store and adds the custom moniker resolvers that are not previously added, if any.
		/// </summary>
		/// <param name="serializationContext">Provides information about serialization.</param>
		/// <param name="store">Store that stores model and diagram elements.</param>
		protected virtual void SetupMonikerResolver(SerializationContext serializationContext, Store store)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");

			if (store == null)
				throw new ArgumentNullException("store");

			IDictionary<Guid, IMonikerResolver> monikerResolvers = GetMonikerResolvers(store);

			foreach (KeyValuePair<Guid, IMonikerResolver> customMonikerEntry in monikerResolvers)
			{
				// A resolver already registered on the store for a domain model id is kept. The
				// freshly built one is used only when none exists, so the first registration stays
				// for the store's lifetime.
				IMonikerResolver monikerResolver = store.FindMonikerResolver(customMonikerEntry.Key); //keyed on domain model ID
				if (monikerResolver == null)
				{
					monikerResolver = customMonikerEntry.Value;
					store.AddMonikerResolver(customMonikerEntry.Key, monikerResolver );
				}
				// Every load rebinds the store's resolver to the current context, so it works with
				// the file being read now rather than an earlier one.
				SimpleMonikerResolver customMonikerResolver = monikerResolver as SimpleMonikerResolver;
				if (customMonikerResolver != null)
				{
					customMonikerResolver.SerializationContext = serializationContext;
				}
			}
		}


		#region Validation
		/// <summary>
		/// An observer class that merges Validation observations with SerializationResult
		/// </summary>
		private sealed class SerializationValidationObserver : ValidationMessageObserver, IDisposable
		{
			private SerializationResult serializationResult;
			private ValidationController validationController;

			internal SerializationValidationObserver(SerializationResult serializationResult, ValidationController validationController)
				: base()
			{
				this.serializationResult = serializationResult;
				this.validationController = validationController;
				this.validationController.AddObserver(this);
			}

			/// <summary>
			/// The finalizer cannot reach the controller, because disposing is false, so an
			/// undisposed observer stays registered with it.
			/// </summary>
			~SerializationValidationObserver()
			{
				this.Dispose(false);
			}

			protected override void OnValidationMessageAdded(ValidationMessage addedMessage)
			{
				// After disposal serializationResult is null, so late messages are no longer
				// copied.
				if (addedMessage != null && serializationResult != null)
				{
					SerializationUtilities.AddValidationMessage(serializationResult, addedMessage);
				}
				base.OnValidationMessageAdded(addedMessage);
			}

			public void Dispose()
			{
				this.Dispose(true);
				GC.SuppressFinalize(this);
			}

			private void Dispose(bool disposing)
			{
				// The controller is touched only on explicit disposal, never from the finalizer.
				// Clearing it makes a second Dispose a no-op.
				if (disposing && this.validationController != null)
				{
					this.validationController.RemoveObserver(this);
					this.validationController = null;
				}

				this.serializationResult = null;
			}

		}
		#endregion //Validation

		/// <summary>
		/// Iterate through diagram and find orphaned shapes.
		/// Mark them here before calling OnOrphaned, because OnOrphaned
		/// is allowed to delete shapes as part of reconnecting to previous parents.
		/// </summary>
		/// <param name="diagram"></param>
		/// <param name="serializationResult"></param>
		protected virtual void CheckForOrphanedShapes(Diagram diagram, SerializationResult serializationResult)
		{
			// Shapes are collected in full before any OnOrphaned call, so shapes deleted by
			// OnOrphaned do not disturb the walk.
			List<ShapeElement> orphanedShapes = new List<ShapeElement>();
			diagram.IterateShapes(new OrphanedShapeIterator(orphanedShapes, diagram));

			foreach (ShapeElement shape in orphanedShapes)
			{
				// Stops at the first recorded failure. The remaining orphans do not get
				// OnOrphaned.
				if (serializationResult.Failed)
					break;
				shape.OnOrphaned(serializationResult);
			}

		}
		/// <summary>
		/// A ShapeIterator that finds orphaned shapes.
		/// </summary>
		private class OrphanedShapeIterator : IShapeIterator
		{
			private List<ShapeElement> orphanedShapes;
			Diagram diagram;

			internal OrphanedShapeIterator(List<ShapeElement> orphanedShapes, Diagram diagram)
			{
				this.orphanedShapes = orphanedShapes;
				this.diagram = diagram;
			}

			public void OnShape(ShapeElement shape)
			{
				// Adds the shape when the diagram reports it as orphaned.
				if (diagram.IsOrphaned(shape))
				{
					this.orphanedShapes.Add(shape);
				}
			}
		}
		#endregion //Misc Helpers
	}
	#endregion  // StateDiagramsSerializationHelperBase

	#region StateDiagramsSerializationHelper
	/// <summary>
	/// XML Serialization support for the StateDiagrams domain model.
	/// </summary>
	/// <remarks>
	/// The <see cref= "StateDiagramsSerializationHelper"/> implementation of
	/// <see cref= "StateDiagramsSerializationHelperBase"/> is a singleton.
	/// </remarks>
	public sealed class StateDiagramsSerializationHelper : StateDiagramsSerializationHelperBase
	{
		private static StateDiagramsSerializationHelper instance;

		#region Constructor
		/// <summary>
		/// Private constructor to create and initialize the singleton instance.
		/// </summary>
		private StateDiagramsSerializationHelper()
		{
		}
		#endregion // Constructor

		#region Singleton support members
		/// <summary>
		/// Returns the singleton instance.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static StateDiagramsSerializationHelper Instance
		{
			[DebuggerStepThrough]
			get
			{
				// Created lazily on first access and then reused.
				if (instance == null)
				{
					instance = new StateDiagramsSerializationHelper();
				}
				return instance;
			}
		}
        #endregion // Singleton support
	}
	#endregion // StateDiagramsSerializationHelper
}
#pragma warning restore 1591
