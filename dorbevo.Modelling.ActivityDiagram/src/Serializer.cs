namespace dorbevo.Modelling.ActivityDiagram
{
	using System; // For ArgumentNullException.
	using System.Globalization; // For CultureInfo.
	using System.Xml; // For XmlReader and XmlWriter.
	using System.Collections; // For IDictionary.
	using System.Collections.Generic; // For Dictionary<TKey, TValue>.
	using System.Collections.ObjectModel; // For ReadOnlyCollection<T>.
	using System.ComponentModel; // For TypeConverterAttribute.
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using System.Reflection; // For BindingFlags
	using System.Diagnostics; // For Debug
	using Debugger = System.Diagnostics.Debugger;
	
	public class TaskSerializer : ObjectFlowElementSerializer
	{


		/// <summary>
		/// Map each derived-class in the domain model which has XmlTagName defined to its DomainClassInfo.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses = null;
		/// <summary>
		/// Map each derived-class in the domain model which has MonikerTagName defined to its DomainClassInfo.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers = null;

		/// <summary>
		/// Initializes a new instance of <see cref="TaskSerializer"/>.
		/// </summary>
		public TaskSerializer()
		{
		}			
		#region Methods

		#region Properties

		/// <summary>
		/// Gets the XML tag name that represents the domain class.
		/// </summary>
		/// <value>The XML tag name that represents the domain class.</value>
		public override string XmlTagName { [DebuggerStepThrough] get { return "task"; } }
		/// <summary>
		/// Gets the qualified XML tag name that represents the domain moniker for the domain class.
		/// </summary>
		/// <value>The XML tag name that represents the domain moniker for the domain class.</value>
		public override string MonikerTagName { [DebuggerStepThrough] get { return "taskMoniker"; } }
		/// <summary>
		/// Gets the qualified XML attribute name that represents an interdependent link to another model element that is being serialized.
		/// </summary>
		/// <value>The XML attribute name that represents an interdependent link to another model element that is being serialized.</value>
		public override string MonikerAttributeName { [DebuggerStepThrough] get { return "name"; } }
			
		#endregion
		
		#region Read methods

		/// <summary>
        /// Called by the framework to read the properties and roles of <paramref name="element"/> as attributes and elements respectively from the open <paramref name="reader"/>. 
        /// If your DomainClass serialization conforms with very straightforward XML attributes and elements then this implementation of method can serialize the domain 
        /// properties and roles specified in the domain model. In case you find that there are certain things that cannot be done using ReadPropertiesFromAttributes 
        /// and ReadRoles on your derived serializer (for example: which element is to be serialized first if there are multiple related classes), you can always 
        /// overwrite these methods and provide you custom Xml serialization &amp; de-serialization). Please note that any child class is entirely responsible for persisting 
        /// the entire subtree pointed to by this element (including the tag that points to itself). Unexpected XML attributes raise 
        /// the <see cref="SerializationMessages.UnexpectedXmlAttribute"/> error and unexpected XML elements raise
        /// the <see cref="SerializationMessages.UnexpectedXmlElement"/> error. The corresponding XML tag is then skipped and reading continues.<br/>
        /// Note: Override this method if the implementation of derived serializer is not straightforward (for example: 1. If a set of new class instances are to be 
        /// created first and then the attributes are to be read 2. If there is more than one unknown role to be handled)
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">An existing ModelElement instance.  New internal objects may be created by this partition though.</param>
		/// <param name="reader">Reading context -- reads the elements and attributes of <paramref name="element"/>.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, global::System.Xml.XmlReader reader)
		{
			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
			if (reader == null)
			{
				throw new global::System.ArgumentNullException("reader");
			}
			
			// Attributes must be read while the reader is still on the start tag; once
			// SkipToFirstChild moves it into the children, GetAttribute no longer sees this
			// element's attributes.
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			
			//Serialize nested-elements next
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				// The loop keeps going while the reader sits on a child start tag. Any child that
				// the base class does not consume is reported and skipped, so one unknown element
				// cannot stall the loop or end the read early.
				while(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
				{
					base.ReadElements(serializationContext, element, reader);
					
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
					{
						//Unknown xml elment
						ActivitySerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			// This final skip moves the reader past this element's end tag (or past the empty
			// tag), leaving it on the next sibling for the caller. Leaving it out would make the
			// parent re-read this element's closing tag.
			SerializationUtilities.Skip(reader);
		}
		/// <summary>
		/// Counterpart of <see cref="WritePropertiesAsAttributes"/>.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">An existing ModelElement instance.  </param>
		/// <param name="reader">Reading context.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, global::System.Xml.XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// The cast is not checked; a non-Task element reaching this point would throw on the
			// first property assignment. Each property step runs only while the context has not
			// already failed, so one earlier error stops all later assignments.
			Task task = element as Task;
			// Property: Sort.  
			if (!serializationContext.Result.Failed)
			{
				string sortValue = reader.GetAttribute("sort");
				if (sortValue != null)
				{
					TaskSort value;
					// A value that cannot be parsed is reported as ignored rather than failing the
					// load, and Sort keeps its model default. Reading then goes on with the next
					// property.
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(sortValue), out value))
					{
						task.Sort = value;
					}
					else
					{
						//Use default value specified in the model if parsing fails
						ActivitySerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "sort", typeof(TaskSort), sortValue);
					}
				}
			}
			// Property: NestedDiagram.  
			if (!serializationContext.Result.Failed)
			{
				string nestedDiagramValue = reader.GetAttribute("nestedDiagram");
				if (nestedDiagramValue != null)
				{
					string value;
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(nestedDiagramValue), out value))
					{
						task.NestedDiagram = value;
					}
					else
					{
						//Use default value specified in the model if parsing fails
						ActivitySerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "nestedDiagram", typeof(string), nestedDiagramValue);
					}
				}
			}
		}
		/// <summary>
		/// This method tries to create an instance of the element that this serializer is going to read and subsequently deserialize. If the tag being read represents an instance of a derived class of Task then this method should return null, for the derived class serializer to be discovered and be used to create the instance and perform deserialization. If the <see cref="XmlTagName"/> specifies an abstract class (i.e. no <i>directly concrete</i> class derived from this class), this method will return null. Also if directory.FindType returns null or if the class derived from this class is not either the relationship or a container type or an external type, this method will return null.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Reading context -- reads the elements and attributes of ModelElement.</param>
		/// <param name="partition">An output parameter that is set to the partition within which the new element has to be created.</param>
		/// <returns>A new element instance of the nearest derived class of Task class.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, global::System.Xml.XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new global::System.ArgumentNullException("reader");
			}
			if (partition == null)
			{
				throw new global::System.ArgumentNullException("partition");
			}
			
			ModelElement element = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// An exact tag match creates a plain Task. Any other tag name is looked up among
				// concrete descendant classes, and a name found in neither place returns null, so
				// a caller can try other serializers for it.
				if (string.Compare(localName, this.XmlTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The lookup table is built only on the first unmatched tag and then reused
					// for the life of this serializer. It is taken from the first partition's
					// domain directory that reaches this point.
					if (this.derivedClasses == null) //Lazy initialization
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClassInfo = null;
					if (derivedClasses.TryGetValue(localName, out derivedClassInfo) && derivedClassInfo != null)
					{
						// The registered serializer for a descendant class is expected to derive
						// from TaskSerializer; otherwise the cast yields null and the next call
						// throws.
						TaskSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as TaskSerializer;
						element = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return element;
		}
		/// <summary>
		/// Creates a new instance of the class derived from this serializer described by the current reader state.
		/// The serializer should move the reader past the current tag and all nested tags that describe the
		/// current tag instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Reading context -- reads the elements and attributes of current instance.</param>
		/// <param name="partition">Partition within which new element has to be created.</param>
		/// <returns>A new element instance of the derived class of Task serializer.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, global::System.Xml.XmlReader reader, Partition partition)
		{
			return new Task(partition);
		}
		/// <summary>
		/// This method uses information supplied by the associated root serializer to get a bunch of helper variables that
		/// can be used to correctly construct the lookup-table of derived class tag and associated DomainClassInfo.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain Data directory.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// The table uses current-culture comparison to match the string.Compare used in
			// TryCreateInstance. Two descendants that return the same tag name would make Add
			// throw.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			
 			DomainClassInfo ancestor = domainDataDirectory.GetDomainClass(Task.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> descendants = ancestor.AllDescendants;
			if (descendants != null)
			{
				Type implementationClass;
				DomainClassXmlSerializer derivedClassSerializer;
				string xmlTagName;
				foreach (DomainClassInfo domainClass in descendants)
				{
					implementationClass = domainClass.ImplementationClass;
					//We want to register only concrete element-classes whose XmlTagName is defined
					if (!implementationClass.IsAbstract)
					{
						derivedClassSerializer = serializationContext.Directory.GetSerializer(domainClass.Id);
						Debug.Assert(derivedClassSerializer != null);
						if(derivedClassSerializer != null)
						{
							xmlTagName = derivedClassSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								this.derivedClasses.Add(xmlTagName, domainClass);
							}
						}
					}
				}
			}
		}
		//Note: Inheritance will not be supported for the old-style serialization
		/// <summary>
		/// This method tries to create a moniker for the element that this serializer being used for, if <paramref name="reader" /> represent an instance of
		/// the class supported by this moniker-serializer or classes derived from this class. Else if the tag being read represents a moniker for an instance of a type that derives from the 
		/// current serializer's class then it returns null, for the derived class serializer to be discovered and be used to create the instance and perform deserialization. 
		/// If the <see cref="XmlTagName" /> specifies an abstract class (i.e. no derived concrete class), this method will return null. Also if directory.FindType 
		/// returns null or if the class derived from this class is not either the relationship or a container type or an external type, this method will return null.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Reading context -- reads the elements and attributes of moniker.</param>
		/// <param name="sourceRolePlayer">Source role-player of the containing element.</param>
		/// <param name="relDomainClassId">Containment relationship Id.</param>
		/// <param name="partition">Partition within which new element has to be created.</param>
		/// <returns>A new element instance of the nearest derived class of Task class.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, global::System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new global::System.ArgumentNullException("reader");
			}
			if (sourceRolePlayer == null)
			{
				throw new global::System.ArgumentNullException("sourceRolePlayer");
			}
			if (partition == null)
			{
				throw new global::System.ArgumentNullException("partition");
			}
			
			Moniker result = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if (string.Compare(localName, this.MonikerTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					result = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (this.derivedClassMonikers == null) //Lazy initialization
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClassInfo = null;
					if (derivedClassMonikers.TryGetValue(localName, out derivedClassInfo) && derivedClassInfo != null)
					{
						TaskSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as TaskSerializer;
						result = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return result;
		}
		/// <summary>
		/// Creates a model-element moniker for the current DomainClass using the data present in the specified <paramref name="reader"/> and returns the model-element reference (moniker).
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Reading context -- reads the elements and attributes of moniker.</param>
		/// <param name="sourceRolePlayer">Source role-player of the containing element.</param>
		/// <param name="relDomainClassId">Containment relationship Id.</param>
		/// <param name="partition">Partition within which new element has to be created.</param>
		/// <returns>Model element moniker.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, global::System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string monikerValue = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			// A missing or empty name attribute is reported and returns null; the caller gets no
			// reference for this tag.
			if (string.IsNullOrEmpty(monikerValue))
			{
				//Raise error
				ActivitySerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}

			// The containment relationship's serializer decides how the name text turns into a
			// moniker, using the source role player as the scope for resolution.
			DomainRelationshipXmlSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Moniker moniker = relationshipSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, Task.DomainClassId, monikerValue, partition.Store);
			// Recording the file location and the line and column, when the reader can supply
			// them, lets later resolution errors point back to this tag.
			moniker.Location = serializationContext.Location;
			
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null)
			{
				moniker.Line = lineInfo.LineNumber;
				moniker.Column = lineInfo.LinePosition;
			}
			return moniker;
		}
		/// <summary>
		/// This method uses information supplied by the associated root serializer to get a bunch of helper variables that
		/// can be used to correctly construct the lookup-table of derived class tag and associated DomainClassInfo for monikers.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="domainDataDirectory">Directory of domain data.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

 			DomainClassInfo ancestor = domainDataDirectory.GetDomainClass(Task.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> descendants = ancestor.AllDescendants;
			if (descendants != null)
			{
				DomainClassXmlSerializer derivedClassSerializer;
				string monikerTagName;
				// Unlike the element table, abstract descendants are kept here, because a moniker
				// only refers to an instance and never creates it.
				foreach (DomainClassInfo domainClass in descendants)
				{
					derivedClassSerializer = serializationContext.Directory.GetSerializer(domainClass.Id);
					Debug.Assert(derivedClassSerializer != null);
					if(derivedClassSerializer != null)
					{
						monikerTagName = derivedClassSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							this.derivedClassMonikers.Add(monikerTagName, domainClass);
						}
					}
				}
			}
		}
		#endregion

		#region Write methods

		/// <summary>
		/// Serializes moniker for an instance of the class when the instance is being referenced across
		/// file boundaries by other serializers.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to serialize.</param>
		/// <param name="writer">Xml writing context that will receive serialized data.</param>
		/// <param name="sourceRolePlayer">Source RolePlayer of the <paramref name="element"/>.</param>
		/// <param name="relSerializer">Relationship between <paramref name="element"/> and <paramref name="sourceRolePlayer"/>.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, global::System.Xml.XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
			if (writer == null)
			{
				throw new global::System.ArgumentNullException("writer");
			}
			if (sourceRolePlayer == null)
			{
				throw new global::System.ArgumentNullException("sourceRolePlayer");
			}
			if (relSerializer == null)
			{
				throw new global::System.ArgumentNullException("relSerializer");
			}
			
			// The reference text comes from the relationship serializer, so it has to match what
			// that same serializer's MonikerizeReference reads back when the file is loaded.
			string monikerValue = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, monikerValue);
			writer.WriteEndElement();
		}
		/// <summary>
		/// Write entire element (the current tag, all nested-tags and return back to the parent tag) in the open <paramref name="writer"/>.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to be serialized.</param>
		/// <param name="writer">Xml writing context.</param>
		/// <param name="rootElementSettings">Holds serialization time root level settings.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, global::System.Xml.XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
			if (writer == null)
			{
				throw new global::System.ArgumentNullException("writer");
			}

			// note that the ordering of statements is important
			// write start tag using schema-target-namespace if specified
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}

			// write dslVersion attribute (if available)
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}

			
			this.WritePropertiesAsAttributes(serializationContext, element, writer);

			//Continue with Nested elements.
			if (!serializationContext.Result.Failed)
			{
				// Nested elements are skipped after a failure, but the end tag is still written so
				// the surrounding document stays balanced.
				base.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}
		/// <summary>
		/// Writes all the properties of an element (that have to be persisted) as attributes and elements respectively to the open <paramref name="writer"/>.
		/// Unfortunately, there is no way we can find out if we can persist properties as attributes or not hence we also write properties as elements. Derived serializers can override this functionality if they have to.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to be serialized.</param>
		/// <param name="writer">Xml writing context.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, global::System.Xml.XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			Task task = element as Task;
						
			//Write Property Sort
			if (!serializationContext.Result.Failed)
			{
				TaskSort propertyValue = task.Sort;
				string propertyValueText = SerializationUtilities.GetString<TaskSort>(serializationContext, propertyValue);
				if (!serializationContext.Result.Failed)
				{
					// The sort attribute is left out when it equals the text "Regular", unless the
					// context asks for defaults to be written. On reading, a missing attribute
					// leaves the model default in place, so this omission round-trips only while
					// "Regular" stays the model's default for Sort.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || global::System.String.CompareOrdinal(propertyValueText, "Regular") != 0)
					{
						writer.WriteAttributeString("sort", propertyValueText);
					}
				}
			}
			
			//Write Property NestedDiagram
			if (!serializationContext.Result.Failed)
			{
				string propertyValue = task.NestedDiagram;
				if (!serializationContext.Result.Failed && propertyValue != null)
				{
					// A null diagram name never produces an attribute, and an empty one is written
					// only when defaults are requested. Reading treats an absent attribute as
					// "keep the default", so both cases come back as the model default.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || global::System.String.CompareOrdinal(propertyValue, global::System.String.Empty) != 0)
					{
						writer.WriteAttributeString("nestedDiagram", propertyValue);
					}
				}
			}
		}
		/// <summary>
		/// Calculates the model-element path relative 
		/// to the model-root starting from immediate parent element.
		/// </summary>
		/// <param name="directory">XML serializer directory.</param>
		/// <param name="element">Model-element for which the qualified name is to be generated.</param>
		/// <returns>Qualified name.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new global::System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
#region CalculateQualifiedName
			Task task = element as Task;
			string baseName = task.Name;
			string parentName = null;
			// The owning actor is the only parent used for the path. A task with no actor, or
			// whose actor yields an empty qualified name, is named from the root as "/" plus its
			// own name.
			ModelElement parent = task.Actor;
			if (parent != null)
			{
				DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parent.GetDomainClass().Id);
				// This recurses through the parent's own serializer, so the path grows one segment
				// per owning level, using whatever naming rule that parent class defines.
				parentName = parentSerializer.CalculateQualifiedName(directory, parent);
			}
			
			// Three shapes of result: no parent name gives "/Task1"; a parent name already fully
			// qualified, such as "/Actor1", is joined as "/Actor1/Task1"; a parent name not yet
			// qualified, such as "Actor1", gets a leading slash added, giving "/Actor1/Task1".
			// This keeps exactly one leading slash whichever form the parent serializer returns.
			return (string.IsNullOrEmpty(parentName)) ?
				string.Format(CultureInfo.CurrentCulture, "/{0}", baseName) :
				SimpleMonikerResolver.IsFullyQualified(parentName) ? //Parent is already qualified
				string.Format(CultureInfo.CurrentCulture, "{0}/{1}", parentName, baseName) :
				string.Format(CultureInfo.CurrentCulture, "/{0}/{1}", parentName, baseName);
#endregion
		}
		/// <summary>
		/// Gets the qualifier for the <paramref name="element"/> that makes its name unique.
		/// </summary>
		/// <param name="directory">XML serializer directory.</param>
		/// <param name="element">Model-element for which the qualifier is to be searched.</param>
		/// <returns>Qualified name.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new global::System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
			
			Task task = element as Task;
			// The qualifier is inherited unchanged from the owning actor's serializer; a task adds
			// nothing of its own. Without an actor the qualifier is the empty string.
			ModelElement parent = task.Actor;
			if (parent != null)
			{
				DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parent.GetDomainClass().Id);
				return parentSerializer.GetMonikerQualifier(directory, parent);
			}
			else
			{
				return string.Empty;
			}
		}
		#endregion Write methods

		#endregion
	}

}
