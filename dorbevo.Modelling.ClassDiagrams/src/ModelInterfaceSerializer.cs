// ----------------------------------------------------------------
//  ModelInterface serializer
// ----------------------------------------------------------------

#if TESTCASE_DOTNET_2_0
#pragma warning disable 1591, 0612
#endif

#region Namespace and type alias

namespace dorbevo.Modelling.ClassDiagrams
{
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using System;
	using System.Collections.ObjectModel;
	using System.Xml;

	/// <summary>
	/// ModelInterfaceSerializer serializer.
	/// </summary>
	public class ModelInterfaceSerializer : ModelTypeSerializer
	{
		#region Constructor

		/// <summary>
		/// Serializer for ModelInterface. 
		/// </summary>
		public ModelInterfaceSerializer()
			: base()
		{
		}

		#endregion // Constructor

		#region Internal properties
		#region XmlTagName
        /// <summary>
        /// Gets the XmlTagName value for this serializer.
        /// </summary>
        /// <value>The string &quot;ModelInterface&quot;.</value>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return "ModelInterface"; }
		}
		#endregion // XmlTagName

		#region MonikerTagName
        /// <summary>
        /// Returns the MonikerTagName value for this serializer.
        /// </summary>
        /// <value> The string &quot;ModelInterfaceMoniker&quot;.</value>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return "ModelInterfaceMoniker"; }
		}
		#endregion // MonikerTagName

		#region MonikerAttributeName
		/// <summary>
		/// Returns the MonikerAttributeName value for this serializer.
		/// </summary>
		/// <value>Name</value>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return "Name"; }
		}
		#endregion // MonikerAttributeName
		#endregion // Internal properties
		
		#region Read methods
		/// <summary>
        /// Reads the XML representation of an element from the current XmlReader position. 
        /// </summary>
        /// <remarks>
        /// The reader is expected to be positioned on the opening tag for the element;
        /// when the method returns, the reader will be positioned at
        /// the end of the element. If the serialization context has already failed when this
        /// method is called, the method returns immediately.
        /// </remarks>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">Element being read</param>
        /// <param name="reader">XmlReader</param>
        /// <exception cref="ArgumentNullException"><paramref name="serializationContext"/> is null</exception>
        /// <exception cref="ArgumentNullException"><paramref name="element"/> is null</exception>
        /// <exception cref="ArgumentNullException"><paramref name="reader"/> is null</exception>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Argument assertions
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
			#endregion
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
				{
					this.ReadElements(serializationContext, element, reader);
					if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
					{
						ClassDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			SerializationUtilities.Skip(reader);
		}
		/// <summary>
		/// Attempt to resolve and serialize child elements of this element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ModelInterface instance to be serialized.</param>
		/// <param name="reader">XmlReader positioned at the element to be read</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
			ModelInterface modelInterfaceInstance = element as ModelInterface;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				ReadChildElements(serializationContext, modelInterfaceInstance, reader);
			}
		}

		/// <summary>
		/// Gets a serializer and attempts to resolve and serialize child elements of this instance
		/// of ModelInterface using the specified serialization context if they exist.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">ModelInterface instance to be serialized</param>
		/// <param name="reader">An XmlReader positioned at the <c>ModelInterface</c> element</param>
		private static void ReadChildElements(SerializationContext serializationContext, ModelInterface element, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				switch (reader.LocalName)
				{
					case "Operations":
						if (reader.IsEmptyElement)
						{
							SerializationUtilities.Skip(reader);
							continue; // Next reader.LocalName
						}
						SerializationUtilities.SkipToFirstChild(reader);
						ReadInterfaceHasOperationInstances(serializationContext, element, reader);
						SerializationUtilities.Skip(reader);
						continue; // Next reader.LocalName
					case "Implementors":
						if (reader.IsEmptyElement)
						{
							SerializationUtilities.Skip(reader);
							continue; // Next reader.LocalName
						}
						SerializationUtilities.SkipToFirstChild(reader);
						ReadImplementationInstances(serializationContext, element, reader);
						SerializationUtilities.Skip(reader);
						continue; // Next reader.LocalName
					default:
						break;
				}
				break;
			}
		}

		/// <summary>
		/// Reads InterfaceHasOperation instances, using serializers of the appropriate derived domain class
		/// if expected derived class instances occur. Skips unknown instances.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">ModelInterface instance to be serialized</param>
		/// <param name="reader">An XmlReader positioned at the <c>Operations</c> element</param>
		private static void ReadInterfaceHasOperationInstances(SerializationContext serializationContext, ModelInterface element, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
			    // TryCreateInstance() handles the cases where the serializer is polymorphic
			    // (that is, HasDerivedClasses is true); in this case, serializing a derived class
			    // if it has a serializer.
			    DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(InterfaceOperation.DomainClassId);
			    InterfaceOperation refInstance = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as InterfaceOperation;
				if (refInstance != null)
				{
					element.Operations.Add(refInstance);
					DomainClassXmlSerializer refSerializer = serializationContext.Directory.GetSerializer(refInstance.GetDomainClass().Id);
					refSerializer.Read(serializationContext, refInstance, reader);
				}
				else
				{
					Type expectedType = typeof(InterfaceHasOperation);
				    DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(InterfaceHasOperation.DomainClassId) as DomainRelationshipXmlSerializer;
					InterfaceHasOperation relInstance = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as InterfaceHasOperation;
					if (relInstance != null)
					{
						if (relInstance.GetType() == expectedType)
						{
							ClassDiagramsSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(InterfaceHasOperation));
						}
					    DomainRoleInfo.SetRolePlayer(relInstance, InterfaceHasOperation.InterfaceDomainRoleId, element);
					    DomainClassXmlSerializer relRefSerializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
					    relRefSerializer.Read(serializationContext, relInstance, reader);
					}
					else
					{
						SerializationUtilities.Skip(reader);
					}
				}
			}

		}

		/// <summary>
		/// Reads Implementation instances, using serializers of the appropriate derived domain class
		/// if expected derived class instances occur. Skips unknown instances.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">ModelInterface instance to be serialized</param>
		/// <param name="reader">An XmlReader positioned at the <c>Implementors</c> element</param>
		private static void ReadImplementationInstances(SerializationContext serializationContext, ModelInterface element, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
			    Moniker refMoniker = serializationContext.Directory.GetSerializer(ModelType.DomainClassId).TryCreateMonikerInstance(serializationContext, reader, element, Implementation.DomainClassId, element.Partition);
				if (refMoniker != null)
				{
				    new Implementation(element.Partition,
				        new RoleAssignment(Implementation.ImplementDomainRoleId, element),
				        new RoleAssignment(Implementation.ImplementorDomainRoleId, refMoniker));
					SerializationUtilities.Skip(reader);
				}
				else
				{
					Type expectedType = typeof(Implementation);
				    DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(Implementation.DomainClassId) as DomainRelationshipXmlSerializer;
					Implementation relInstance = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Implementation;
					if (relInstance != null)
					{
						if (relInstance.GetType() == expectedType)
						{
							ClassDiagramsSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(Implementation));
						}
					    DomainRoleInfo.SetRolePlayer(relInstance, Implementation.ImplementDomainRoleId, element);
					    DomainClassXmlSerializer relRefSerializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
					    relRefSerializer.Read(serializationContext, relInstance, reader);
					}
					else
					{
						SerializationUtilities.Skip(reader);
					}
				}
			}

		}
		/// <summary>
		/// Attempts to create an instance of <see cref="ModelInterface"/> if the XmlReader is located 
		/// at a valid corresponding tag. If creation succeeds, serialization will continue on the
		/// instance created. If the instance cannot be created based on the XmlReader information
		/// it should return null.
		/// </summary>
		/// <remarks>
		/// If the creator fails to create the element, the Read method will
		/// not be called, and serialization will proceed to the next available element. In this 
		/// case, therefore, it is preferable to simply return null.
		/// </remarks>
		/// <param name="serializationContext">The serialization context, as provided by the deserializing engine.</param>
		/// <param name="reader">An XmlReader set at the element to be serialized.</param>
	    /// <param name="partition">The partition in which the new element is to be created.</param>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Argument assertions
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
			#endregion
		    ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string tagName = reader.LocalName;
						
				if (string.Compare(tagName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
						element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
		            if (derivedClasses == null)
		            {
		                ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
		            }
                    DomainClassInfo derivedClass;
		            if (derivedClasses.TryGetValue(tagName, out derivedClass) && derivedClass != null)
		            {
                        ModelInterfaceSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ModelInterfaceSerializer;
						element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
		            }
				}
			}
		    return element;
		}
		/// <summary>
		/// The dictionary of all derived classes. If null, has not been constructed.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;

		/// <summary>
		/// Creates an instance of ModelInterface.
		/// Override this if you need custom logic to create new instances of the
		/// ModelInterface class. This method is called by TryCreateInstance.
		/// Subclasses should not need to override TryCreateInstance.
		/// </summary>
	    /// <param name="serializationContext">The serialization context, as provided by the deserializing engine.</param>
	    /// <param name="reader">The XmlReader positioned at the element to deserialize.</param>
	    /// <param name="partition">The partition in which the new element is to be created.</param>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new ModelInterface(partition);
		}

	    /// <summary>
	    /// Constructs the derived classes lookup table.
	    /// </summary>
	    /// <param name="serializationContext">Serialization context</param>
	    /// <param name="domainDataDirectory">The domain data directory, needed to look up the descendants of ModelInterface.</param>
	    private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
	    {
	        derivedClasses = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
	        Microsoft.VisualStudio.Modeling.DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(ModelInterface.DomainClassId);
	        ReadOnlyCollection<DomainClassInfo> allDescendants = classInfo.AllDescendants;
	        if (null != allDescendants)
	        {
	            foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo descendantClassInfo in allDescendants)
	            {
                    // serialize for this class only if abstract is false for this class
                    Type classType = descendantClassInfo.ImplementationClass;
	                if (!classType.IsAbstract)
	                {
                        Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer desSerializer = serializationContext.Directory.GetSerializer(descendantClassInfo.Id);
                        if (null != desSerializer)
                        {
                            string desTag = desSerializer.XmlTagName;
                            if (!String.IsNullOrEmpty(desTag))
                            {
                                derivedClasses.Add(desTag, descendantClassInfo);
                            }
	                    }
	                }
	            }
	        }
	    }

		#endregion // Read methods

		#region Moniker methods
		#region TryCreateMonikerInstance

        /// <summary>
        /// The dictionary of all derived monikers classes. If null, has not been constructed.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

	    /// <summary>
	    /// Attempts to create a Moniker of <see cref="ModelInterface"/> 
		/// if the XmlReader is located at a valid corresponding tag. If creation 
		/// succeeds, serialization will continue on the moniker returned.
	    /// In the case of failure (for example, when the reader is not positioned on an element 
	    /// that is correct for this serializer), it returns null.
	    /// </summary>
	    /// <remarks>
	    /// Do not modify the XmlReader location in the failure case, because
	    /// attempts to monikerize may fail at times, and
	    /// additional serializers may be tried.
	    /// </remarks>
	    /// <param name="serializationContext">The serialization context, as provided by the deserializing engine.</param>
	    /// <param name="reader">An XmlReader set at the element to be serialized.</param>
	    /// <param name="sourceRolePlayer">The model element from which the relationship attempts to deserialize</param>
		/// <param name="relDomainClassId">DomainClassId of source relationship</param>
		/// <param name="partition">The partition in which the new element is to be created.</param>
        public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
	    {
			#region Argument assertions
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
			#endregion
            Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string tagName = reader.LocalName;
						
				if (string.Compare(tagName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
						moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
		            if (derivedClassMonikers == null)
		            {
		                ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
		            }
                    DomainClassInfo derivedClass;
		            if (derivedClassMonikers.TryGetValue(tagName, out derivedClass) && derivedClass != null)
		            {
                        ModelInterfaceSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ModelInterfaceSerializer;
				        moniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
		            }
				}
			}
		    return moniker;
	    }

	    /// <summary>
		/// Creates an instance of <see cref="ModelInterface"/> 
	    /// The reader is positioned at the start of a Moniker of a type that can be handled by this serializer.
	    /// Override this method to create a moniker. Subclasses should not need to override TryCreateMonikerInstance.
		/// It is permissible to store additional information on the moniker through
	    /// custom serializers, or to set up the unresolved moniker for backward
	    /// compatibility across schema changes.
	    /// Caution: do not assume in method bodies that the
	    /// monikery is valid; do not navigate, modify, or otherwise reference model elements
	    /// through the moniker. If the representation is not valid, instead throw
	    /// a disposition-based deserialization exception using serializationContext.Result.AddError.
	    /// </summary>
	    /// <remarks>
	    /// <para>Do not modify the XmlReader location in the failure case, because
	    /// attempts to monikerize may fail at times, and
	    /// additional serializers may be tried.</para>
	    /// </remarks>
	    /// <param name="serializationContext">The serialization context, as provided by the deserializing engine.</param>
	    /// <param name="reader">An XmlReader set at the element to be serialized.</param>
	    /// <param name="sourceRolePlayer">The model element from which the relationship attempts to deserialize.</param>
		/// <param name="relDomainClassId">DomainClassId of source relationship</param>
		/// <param name="partition">The partition in which the new element is to be created.</param>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
	    {
            string monikerValue = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
            if (String.IsNullOrEmpty(monikerValue))
            {
                ClassDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
                return null;
            }
		    DomainRelationshipXmlSerializer serializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
		    Moniker monikerInstance = serializer.MonikerizeReference(serializationContext, sourceRolePlayer, ModelInterface.DomainClassId, monikerValue, partition.Store);
		    monikerInstance.Location = serializationContext.Location;

			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null)
			{
				monikerInstance.Line = lineInfo.LineNumber;
				monikerInstance.Column = lineInfo.LinePosition;
			}
		    return monikerInstance;
	    }
        /// <summary>
        /// Constructs the derived class monikers lookup table.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="domainDataDirectory">The domain data directory, needed to look up the descendants of ModelInterface.</param>
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            derivedClassMonikers = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
            Microsoft.VisualStudio.Modeling.DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(ModelInterface.DomainClassId);
            ReadOnlyCollection<DomainClassInfo> allDescendants = classInfo.AllDescendants;
            if (null != allDescendants)
            {
                foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo descendantClassInfo in allDescendants)
                {
                    Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer desSerializer = serializationContext.Directory.GetSerializer(descendantClassInfo.Id);
                    if (null != desSerializer)
                    {
                        string desTag = desSerializer.MonikerTagName;
                        if (!String.IsNullOrEmpty(desTag))
                        {
                            derivedClassMonikers.Add(desTag, descendantClassInfo);
                        }
                    }
                }
            }
        }
        #endregion // TryCreateMonikerInstance

        #region WriteMoniker

		/// <summary>
        /// Write a moniker for this element, using the specified serialization context to an the 
        /// given XmlWriter. 
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">ModelInterface instance to be serialized.</param>
        /// <param name="writer">XmlWriter to write serialized information to.</param>
        /// <param name="sourceRolePlayer">The model element from which the relationship deserialized.</param>
		/// <param name="relSerializer">Serializer of source relationship</param>
        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
			#region Argument assertions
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
			#endregion
            string strMonikerValue = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
            writer.WriteStartElement(this.MonikerTagName);
            writer.WriteAttributeString(MonikerAttributeName, strMonikerValue);
            writer.WriteEndElement();
        }
        #endregion // WriteMoniker
		#endregion // Moniker methods

		#region Write methods
		#region Root element methods
		/// <summary>
		/// Generate an XML representation of an existing element.
		/// Serializes a ModelInterface instance to a element tag named
		/// <c>XmlTagName</c>. Before writing element information, a root element is written when required.
		/// 
		/// A ModelInterface element contains any relationship
		/// elements and properties.
		/// </summary>
		/// <remarks>
		/// Element properties are written as XML attributes. Child elements
		/// for properties that do not serialize as attributes. If two properties are specified in the .dsl
		/// as having the same serialized name, then a <c>ContractException</c> will be thrown.
		/// </remarks>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ModelInterface instance to be serialized.</param>
		/// <param name="writer">XmlWriter to write serialized information to.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			#region Argument assertions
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
			#endregion

			if (rootElementSettings != null && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}

			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}

			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			
			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}
		#endregion // Root element methods
		/// <summary>
		/// Serialize properties and relationships in elements associated by composition with an
		/// instance of ModelInterface.
		/// This method is called before serialization of any XML attributes for the element.
		/// See the SDK documentation for serialization for more information.
		/// </summary>
		/// <param name="serializationContext"> used to determine if any errors have occurred</param>
		/// <param name="element">instance of ModelInterface to serialize</param>
		/// <param name="writer">The XmlWriter to write progress to</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
			ModelInterface modelInterfaceInstance = element as ModelInterface;
			if (!serializationContext.Result.Failed)
			{
				WriteChildElements(serializationContext, modelInterfaceInstance, writer);
			}
		}

		/// <summary>
		/// Serializes any elements that had the IsChildElementForXmlSerialization set to True.
		/// and that participate in a parent-child containment relationship as a child class.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">ModelInterface instance to be serialized</param>
		/// <param name="writer">An XmlWriter to write proceedings to.</param>
		private static void WriteChildElements(SerializationContext serializationContext, ModelInterface element, XmlWriter writer)
		{
			#region Element links to operations
			ReadOnlyCollection<InterfaceHasOperation> operationLinks = InterfaceHasOperation.GetLinksToOperations(element);
			if (!serializationContext.Result.Failed && operationLinks.Count > 0)
			{
				writer.WriteStartElement("Operations");
				Type interfaceHasOperationType = typeof(InterfaceHasOperation);
				foreach (InterfaceHasOperation link in operationLinks)
				{
					if (serializationContext.Result.Failed)
					{
						break;
					}
					if (link.GetType() != interfaceHasOperationType)
					{
						// Polymorphic serialization, write the link in its native format.
						DomainClassXmlSerializer refLinkSerializer = serializationContext.Directory.GetSerializer(link.GetDomainClass().Id);
						refLinkSerializer.Write(serializationContext, link, writer);
					}
					else
					{
						ModelElement operation = link.Operation;
						DomainClassXmlSerializer operationSerializer = serializationContext.Directory.GetSerializer(operation.GetDomainClass().Id);
						operationSerializer.Write(serializationContext, operation, writer);
					}
				}
				writer.WriteEndElement();
			}
			#endregion
			#region Element links to implementors
			ReadOnlyCollection<Implementation> implementationLinks = Implementation.GetLinksToImplementors(element);
			if (!serializationContext.Result.Failed && implementationLinks.Count > 0)
			{
				DomainRelationshipXmlSerializer monikerLinkSerializer = serializationContext.Directory.GetSerializer(Implementation.DomainClassId) as DomainRelationshipXmlSerializer;
				writer.WriteStartElement("Implementors");
				Type implementationType = typeof(Implementation);
				foreach (Implementation link in implementationLinks)
				{
					if (serializationContext.Result.Failed)
					{
						break;
					}
					if (link.GetType() != implementationType)
					{
						// Polymorphic serialization, write the link in its native format.
						DomainClassXmlSerializer refLinkSerializer = serializationContext.Directory.GetSerializer(link.GetDomainClass().Id);
						refLinkSerializer.Write(serializationContext, link, writer);
					}
					else
					{
						ModelElement implementor = link.Implementor;
						DomainClassXmlSerializer implementorSerializer = serializationContext.Directory.GetSerializer(implementor.GetDomainClass().Id);
                        implementorSerializer.WriteMoniker(serializationContext, implementor, writer, element, monikerLinkSerializer);
					}
				}
				writer.WriteEndElement();
			}
			#endregion

		}
		#endregion // Write methods

		#region Qualified name methods
		#region CalculateQualifiedName methods
		/// <summary>
		/// Calculates the qualified name of this element, given the directory used to determine the appropriate
		/// serializer. Returns an escaped string.
		/// </summary>
		/// <param name="directory">The serializer directory.</param>
		/// <param name="element">The current element.</param>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
		    #region Argument assertions
            if (directory == null)
            {
				throw new ArgumentNullException("directory");
            }
            if (element == null)
            {
				throw new ArgumentNullException("element");
            }
            #endregion

			ModelInterface currentElement = element as ModelInterface;

			#region Determine qualified name partitions from moniker and this instance
			string currentValue, parentQualifier;

			#region Qualified name of current element
			currentValue = currentElement.Name;
			#endregion // Qualified name of current element

			#region Qualified name of parent element
            parentQualifier = null;
            ModelElement parentElement = DomainClassInfo.FindEmbeddingElement(currentElement);
            if (parentElement != null)
            {
                DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parentElement.GetDomainClass().Id);
                parentQualifier = parentSerializer.CalculateQualifiedName(directory, parentElement);
            }
			#endregion // Qualified name of parent element
			#endregion // Determine qualified name partitions from moniker and this instance

			#region Build consolidated qualified name
			if (string.IsNullOrEmpty(parentQualifier))
			{
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, @"/{0}", currentValue);
			}
			else if (SimpleMonikerResolver.IsFullyQualified(parentQualifier))
			{
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, @"{0}/{1}", parentQualifier, currentValue);
			}
			else
			{
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, @"/{0}/{1}", parentQualifier, currentValue);
			}
			#endregion // Build consolidated qualified name
		}
		#endregion // CalculateQualifiedName methods

		#region QualifiedNameMonikerParsing methods
		/// <summary>
		/// Gets the look-up serializer directory qualifier from the qualified name moniker.
		/// If not specified in the moniker, use the qualifier associated with the parent element of
		/// this instance of ModelInterface if it exists. Returns an unescaped string.
		/// </summary>
		/// <param name="directory">The serializer directory.</param>
		/// <param name="element">The current element.</param>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
		    #region Argument assertions
            if (directory == null)
            {
				throw new ArgumentNullException("directory");
            }
            if (element == null)
            {
				throw new ArgumentNullException("element");
            }
            #endregion

			ModelInterface currentElement = element as ModelInterface;
			#region Qualified name of parent element
			ModelElement parentElement = DomainClassInfo.FindEmbeddingElement(currentElement);
			if (parentElement != null)
			{
				DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parentElement.GetDomainClass().Id);
				return parentSerializer.GetMonikerQualifier(directory, parentElement);
			}
			#endregion // Qualified name of parent element
			return string.Empty;
		}
		#endregion // QualifiedNameMonikerParsing methods
		#endregion // Qualified name methods
	}
}
#endregion // Namespace and type alias

#if TESTCASE_DOTNET_2_0
#pragma warning restore
#endif
