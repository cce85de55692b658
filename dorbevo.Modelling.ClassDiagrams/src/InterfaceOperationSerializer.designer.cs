using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing.Design;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Design;
namespace dorbevo.Modelling.ClassDiagrams
{
	/// <summary>
	/// Serializer for InterfaceOperation
	/// </summary>
	public partial class InterfaceOperationSerializer : OperationSerializer
	{
	
	
		/// <summary>
		/// Caches a list of derived classes of InterfaceOperation keyed by possible XML tag strings.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Caches a list of derived classes of InterfaceOperation keyed by possible XML tag strings for monikerized references.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
	
		/// <summary>
		/// InterfaceOperationSerializer Constructor
		/// </summary>
		public InterfaceOperationSerializer()
		{
		}
		/// <summary>
		/// Get the XML tag name for this element
		/// </summary>
		/// <value>This serializer's XML start tag name.</value>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "InterfaceOperation";
			}
		}

		/// <summary>
		/// Get the XML tag name for monikerization of this element
		/// </summary>
		/// <value>This serializer's XML start tag name when monikerized.</value>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "InterfaceOperationMoniker";
			}
		}
		/// <summary>
		/// Contains the name of the XML attribute indentifying the moniker
		/// </summary>
		/// <value>This serializer's XML attribute name when monikerized.</value>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "Name";
			}
		
		}
		#region Read methods
		/// <summary>
		/// Deserialization Behavior
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">This serializer's instance of an element.</param>
		/// <param name="reader">Serializer's XML reader.</param>
		/// <exception cref="ArgumentNullException"><paramref name="serializationContext"/> is null.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="element"/> is null.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="reader"/> is null.</exception>
		/// <remarks>It is sufficient to override one of the Read methods for deserialization.</remarks>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader) 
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
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
	
			if (!(serializationContext.Result.Failed || reader.IsEmptyElement))
			{
				SerializationUtilities.SkipToFirstChild(reader);
				while (!(serializationContext.Result.Failed || reader.EOF || reader.NodeType != XmlNodeType.Element))
				{
					base.ReadElements(serializationContext, element, reader);
					if (!(serializationContext.Result.Failed || reader.EOF || reader.NodeType != XmlNodeType.Element))
					{
						ClassDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			SerializationUtilities.Skip(reader);
		}
		
		/// <summary>
		/// Checks if a given element can be deserialized by using this serializer. A check of whether the
		/// element's XML start tag name is the name returned by "XmlTagName" is sufficient.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Serializer's XML reader.</param>
		/// <param name="partition">A partition in the model.</param>
		/// <returns>A model element read from the XML reader, if it can be deserialized with this serializer; null otherwise.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="serializationContext"/> is null.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="reader"/> is null.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="partition"/> is null.</exception>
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
			ModelElement retVal = null;
			if (!(serializationContext.Result.Failed || reader.EOF || reader.NodeType != XmlNodeType.Element))
			{
				string localname = reader.LocalName;
				if (0 == String.Compare(localname, this.XmlTagName, StringComparison.CurrentCulture))
				{
					retVal = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Not me. Check derived classes.
					if(this.derivedClasses == null)
					{
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
	
					DomainClassInfo derivedClass = null;
	
					if(this.derivedClasses.TryGetValue(localname, out derivedClass) && derivedClass != null)
					{
						InterfaceOperationSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as InterfaceOperationSerializer;
						retVal = serializer.CreateInstance(serializationContext, reader, partition);
					}
	
				}
			}
			return retVal;
		}

		/// <summary>
		/// Creates a new instance
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Serializer's XML reader.</param>
		/// <param name="partition">A partition in the model.</param>
		/// <returns>New instance of an InterfaceOperation.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) 
		{
			return new InterfaceOperation(partition, new PropertyAssignment[] {});
		}
	
		/// <summary>
		/// Construct a lookup table of derived classes that this element may represent, keyed by XML tag name.
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="domainDataDirectory">The domain data directory for the whole DSL.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo myClass = domainDataDirectory.GetDomainClass(InterfaceOperation.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> classes = myClass.AllDescendants;
			if (classes != null)
			{
				foreach (DomainClassInfo curDomainClass in classes)
				{
					Type curType = curDomainClass.ImplementationClass;
					// Ignore abstract element class types.
					if (!curType.IsAbstract)
					{
						DomainClassXmlSerializer curSerializer = serializationContext.Directory.GetSerializer(curDomainClass.Id);
						if (curSerializer != null)
						{
							string tagName = curSerializer.XmlTagName;
							if (!String.IsNullOrEmpty(tagName))
							{
								this.derivedClasses.Add(tagName, curDomainClass);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Checks if a given element can be deserialized as a moniker by using this serializer. A check of whether the
		/// element's XML start tag name is the name returned by "MonikerTagName" is sufficient.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Serializer's XML reader.</param>
		/// <param name="sourceRolePlayer">Element on the source end of the deserialized monikerized relationship.</param>
		/// <param name="relDomainClassId">Id of the domain class of the relationship holding the monikerized reference.</param>
		/// <param name="partition">A partition in the model.</param>
		/// <returns>A model element read from the XML reader, if it can be deserialized as a moniker with this serializer; null otherwise.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="serializationContext"/> is null.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="reader"/> is null.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="sourceRolePlayer"/> is null.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="partition"/> is null.</exception>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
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
			Moniker retVal = null;
			if (!(serializationContext.Result.Failed || reader.EOF || reader.NodeType != XmlNodeType.Element))
			{
				string localname = reader.LocalName;
				if (0 == String.Compare(localname, this.MonikerTagName, StringComparison.CurrentCulture))
				{
					retVal = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Not me. Check derived classes.
					if(this.derivedClassMonikers == null)
					{
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo derivedClassMoniker = null;

					if(this.derivedClassMonikers.TryGetValue(localname, out derivedClassMoniker) && derivedClassMoniker != null)
					{
						InterfaceOperationSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassMoniker.Id) as InterfaceOperationSerializer;
						retVal = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}

				}
			}
			return retVal;
		}

		/// <summary>
		/// Creates a new monikerized instance
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Serializer's XML reader.</param>
		/// <param name="sourceRolePlayer">Element on the source end of the deserialized monikerized relationship.</param>
		/// <param name="relDomainClassId">Id of the domain class of the relationship holding the monikerized reference.</param>
		/// <param name="partition">A partition in the model.</param>
		/// <returns>New monikerized instance of an element.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition) 
		{			
			string propertyValue = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			
			if (String.IsNullOrEmpty(propertyValue))
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			
			DomainRelationshipXmlSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Moniker parsedResult = relationshipSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, InterfaceOperation.DomainClassId, propertyValue, partition.Store);
			
			parsedResult.Location = serializationContext.Location;
			IXmlLineInfo lineInfoReader = reader as IXmlLineInfo;
	
			if (lineInfoReader != null)
			{
				parsedResult.Line = lineInfoReader.LineNumber;
				parsedResult.Column = lineInfoReader.LinePosition;
			}
			
			return parsedResult;
		}

		/// <summary>
		/// Construct a lookup table of derived monikers that this element may represent, keyed by monikerized XML tag name.
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="domainDataDirectory">The domain data directory for the whole DSL.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo myClass = domainDataDirectory.GetDomainClass(InterfaceOperation.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> classes = myClass.AllDescendants;
			if (classes != null)
			{
				foreach (DomainClassInfo curDomainClass in classes)
				{
					DomainClassXmlSerializer curSerializer = serializationContext.Directory.GetSerializer(curDomainClass.Id);
						if (curSerializer != null)
						{
							string tagName = curSerializer.MonikerTagName;
							if (!String.IsNullOrEmpty(tagName))
							{
								this.derivedClassMonikers.Add(tagName, curDomainClass);
							}
						}
				}
			}
		}
		#endregion
		
		#region Write methods
		/// <summary>
		/// Monikerization Behavior in a customized relationship serializer
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">This serializer's instance of an element being referenced.</param>
		/// <param name="writer">Serializer's XML writer.</param>
		/// <param name="sourceRolePlayer">Element on the source end of the serialized relationship holding the monikerized reference.</param>
		/// <param name="relSerializer">Serializer being used for the embedding relationship.</param>
		/// <exception cref="ArgumentNullException"><paramref name="serializationContext"/> is null.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="element"/> is null.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="writer"/> is null.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="sourceRolePlayer"/> is null.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="relSerializer"/> is null.</exception>
		/// <remarks>This is called by the relationship serializer when this element is being monikerized.</remarks>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer) 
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
			
			string serializedMoniker = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);							
			
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, serializedMoniker);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Serialization Behavior
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">This serializer's instance of an element to persist.</param>
		/// <param name="writer">Serializer's XML writer.</param>
		/// <param name="rootElementSettings">RootElementSettings object that contains application settings such as Schema 
		///  Target Namespace, Version etc
		///  <seealso cref="Microsoft.VisualStudio.Modeling.RootElementSettings"/></param>
		/// <exception cref="ArgumentNullException"><paramref name="serializationContext"/> is null.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="element"/> is null.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="writer"/> is null.</exception>
		/// <remarks>It is sufficient to override one of the Write methods for serialization.</remarks>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings) 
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
			//write root Element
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
				base.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}
		#endregion
		#region Name and Moniker helpers

		/// <summary>
		/// Constructs a string qualified name for the given element. This is primarily used
		/// in constructing monikers for each element.  Often, a semicolon needs to be appended
		/// as needed to all names except for the last name part (some serializers require non-empty
		/// values at all levels of the name).
		/// </summary>
		/// <param name="directory">The directory to use to look up serializers for unqualified and qualified names</param>
		/// <param name="element">The element being monikerized</param>
		/// <returns>A string containing a fully qualified name to be used in a moniker.</returns>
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
			InterfaceOperation domainElement = element as InterfaceOperation;
			string selfName = domainElement.Name;
			string parentQualifiedName = null;
				
			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(domainElement);
			if (embeddingElement != null)
			{
				DomainClassXmlSerializer parentSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);				
				parentQualifiedName = parentSerializer.CalculateQualifiedName(directory, embeddingElement);
			}
			
			//needs to be left rooted
			if (String.IsNullOrEmpty(parentQualifiedName))
			{
				return String.Format(CultureInfo.CurrentCulture, "/{0}", selfName);
			}
			
			//don't need to add a leading slash, because it's already qualified
			if (SimpleMonikerResolver.IsFullyQualified(parentQualifiedName))
			{
				return String.Format(CultureInfo.CurrentCulture, "{0}/{1}",parentQualifiedName, selfName);
			}
			
			return String.Format(CultureInfo.CurrentCulture, "/{0}/{1}",parentQualifiedName, selfName);
		}
		
		/// <summary>
		/// This method returns a string qualifying the moniker for this element which can be used when attempting to 
		/// recover from an unresolved moniker.  This allows use to attempt element recovery without needing to ever store
		/// the fully qualified name of an element.  Instead the qualfier is stored only  if an unresolved moniker is 
		/// detected.
		/// </summary>
		/// <param name="directory">The directory to use to look up serializers for unqualified and qualified names</param>
		/// <param name="element">The element being monikerized</param>
		/// <returns>A string containing a fully qualified name to be used in a moniker or String.Empty</returns>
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
			
			InterfaceOperation domainElement = element as InterfaceOperation;
			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(domainElement);
			if (embeddingElement != null)
			{
				DomainClassXmlSerializer parentSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				return parentSerializer.GetMonikerQualifier(directory, embeddingElement);
			}
				
			return String.Empty;
		}
		#endregion
	}
}
