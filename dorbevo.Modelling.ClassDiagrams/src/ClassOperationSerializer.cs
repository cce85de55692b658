namespace dorbevo.Modelling.ClassDiagrams 
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Xml; 
	using Dsl = global::Microsoft.VisualStudio.Modeling;

	/// <summary>
	/// Class to provide XML serialization for DomainClasses that inherit from ClassOperation.
	/// </summary>
	public class ClassOperationSerializer : OperationSerializer
	{
		/// <summary>
		/// Maps the XML tags of instantiable subtypes to their domain classes; it stays null until
		/// the first unknown tag is seen.
		/// </summary>
		private Dictionary<string, Dsl::DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps the moniker tags of every descendant, including abstract ones, to their domain
		/// classes; built lazily like the table above.
		/// </summary>
		private Dictionary<string, Dsl::DomainClassInfo> derivedClassMonikers;
		#region Constructor
		/// <summary>
		/// ClassOperationSerializer Constructor
		/// </summary>
		public ClassOperationSerializer()
			: base()
		{

		}
		#endregion
		#region Public methods
		/// <summary>
		/// The name that is used for an instance of this class in Xml.
		/// </summary>
		public override string XmlTagName 
		{ 
			[System.Diagnostics.DebuggerStepThrough]
			get
			{ 
				return "ClassOperation";
			} 
		}

		/// <summary>
		/// The name that is used for a moniker to an instance of this class in Xml.
		/// </summary>
		public override string MonikerTagName 
		{ 
			[System.Diagnostics.DebuggerStepThrough]
			get
			{ 
				return "ClassOperationMoniker";
			} 
		}

		/// <summary>
		/// The name of the moniker attribute that is used for an instance of this class in Xml.
		/// </summary>
		public override string MonikerAttributeName 
		{ 
			[System.Diagnostics.DebuggerStepThrough]
			get
			{ 
				return "Name";
			} 
		}

		/// <summary>
		/// Reads the Xml for the provided <see cref="Dsl::ModelElement"/> instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">In-memory instance of <see cref="Dsl::ModelElement"/> to be Deserialized.</param>
		/// <param name="reader">Xml Reader</param>
		public override void Read(
			Dsl::SerializationContext serializationContext, 
			Dsl::ModelElement element, 
			XmlReader reader)
		{ 
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
		if (element == null)
		{
			throw new System.ArgumentNullException("element");
		}
		if (reader == null)
		{
			throw new System.ArgumentNullException("reader");
		}
			// Attributes are read before any children because the reader has to sit on the opening
			// tag for GetAttribute to see them.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					// Only reached for elements with content; an empty element has no children,
					// and calling this on one would move the reader beyond it.
					Dsl::SerializationUtilities.SkipToFirstChild(reader);
           
					// Stops at the first non-element node, such as the parent's end tag, and also
					// as soon as any step records a failure in the context.
					while (
						!serializationContext.Result.Failed
						&&
						!reader.EOF 
						&&
						reader.NodeType == XmlNodeType.Element
						)
					{
						// The base serializer consumes any child elements it recognises; if the
						// reader is still on an element afterwards, nothing claimed it, which the
						// check below reports before skipping it.
						base.ReadElements(serializationContext, element, reader);
						// Generate an error if we haven't handled the XmlElement
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							// Report an error
							ClassDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							// Skip this element
							Dsl::SerializationUtilities.Skip(reader);
						}
					}
				}
			}
			// Runs whether or not reading succeeded, so the reader always moves past this
			// element's end tag (or the empty element itself) and the caller's loop can continue
			// with the next sibling.
			Dsl::SerializationUtilities.Skip(reader);
		}
		
		/// <summary>
		/// Reads the base element's serialized properties from XML attributes when the XML and in-memory representation
		/// do not match.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">In-memory instance of <see cref="ModelElement"/> to be Deserialized.</param>
		/// <param name="reader">An input stream that returns a sequence of Xml nodes.  It is assumed the reader is pointing 
		/// to the element's opening tag upon calling this method. </param>
		protected override void ReadPropertiesFromAttributes(
			Dsl::SerializationContext serializationContext, 
			Dsl::ModelElement element, 
			XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
    
			// The cast is not checked; this serializer is expected to receive only ClassOperation
			// instances or their subtypes.
			ClassOperation tempClassOperation = element as ClassOperation;
			if (!serializationContext.Result.Failed)
			{
				string attributeValue = reader.GetAttribute("IsAbstract");
				// A missing attribute leaves IsAbstract unchanged, matching the writer, which
				// omits the attribute when the value is False.
				if (attributeValue  != null )
				{
					//boolean, char, string, bool, DateTime, float, double, decimal, sbyte, short, int, long, byte, ushort, uint or ulong
					bool value;     
					// The attribute text is unescaped before parsing. A value that doesn't parse
					// as a boolean is reported as ignored and IsAbstract keeps its current value
					// instead of failing the whole read.
					if (Dsl::SerializationUtilities.TryGetValue(Dsl::SerializationUtilities.UnescapeXmlString(attributeValue), out value))
					{
						tempClassOperation.IsAbstract = value;
					}
					else
					{
						ClassDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "IsAbstract", typeof(bool), attributeValue);
					}
				}
			}
		}

		/// <summary>
		/// Tests to see if this instance of <see cref="ClassOperationSerializer"/> knows how to
		/// create and serialize a <see cref="Dsl::ModelElement"/> instance for the provided XmlTag.
		/// Creates an empty instance of <see cref="Dsl::ModelElement"/> that can be used to Deserialize into.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">The XmlTag or Moniker that is to be Deserialized.</param>
		/// <param name="partition">The Partition that is going to be used by <see cref="SerializationContext"/> to Deserialize.</param>
		/// <returns>A <see cref="Dsl::ModelElement"/> instance or null</returns>
		public override Dsl::ModelElement TryCreateInstance(
			Dsl::SerializationContext serializationContext, 
			XmlReader reader,
			Dsl::Partition partition)
		{
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
		if (reader == null)
		{
			throw new System.ArgumentNullException("reader");
		}
		if (partition == null)
		{
			throw new System.ArgumentNullException("partition");
		}
			Dsl::ModelElement newElement = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;      
				if (string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					newElement = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// check for any derived classes
						if (derivedClasses == null)
						{
							// construct the lookup table
							ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
						}
						
						Dsl::DomainClassInfo derivedClassInfo = null;
						// Tags are matched with current-culture comparison, the same comparer the
						// table is built with. An unknown tag returns null so that other
						// serializers can try it.
						if (derivedClasses.TryGetValue(localName, out derivedClassInfo))
						{
							if (derivedClassInfo != null)
							{
								// Creation is handed to the serializer registered for the subtype,
								// so the subtype's own CreateInstance chooses the concrete class.
								ClassOperationSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ClassOperationSerializer;
								newElement = derivedSerializer.CreateInstance(serializationContext, reader, partition);
							}
						}
				}
			} 
			return newElement;
		}

		/// <summary>
		/// Creates an instance of <see cref="Dsl::ModelElement"/> that can be used to Deserialize into.
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="reader">The XmlTag that is to be Deserialized.</param>
		/// <param name="partition">The <see cref="Dsl::Partition" /> that is going to be used by the <see cref="SerializationContext"/> to Deserializae.</param>
		/// <returns>An instance of <see cref="Dsl::ModelElement"/> or null </returns>
		protected override Dsl::ModelElement CreateInstance(
			Dsl::SerializationContext serializationContext,
			XmlReader reader, 
			Dsl::Partition partition)
		{
			return new ClassOperation(partition, new Microsoft.VisualStudio.Modeling.PropertyAssignment[0]{});
		}

		/// <summary>
		/// Helper method which constructs the derivedClasses lookup table.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="domainDataDirectory">The directory containing the domain relationships that may be serialized.</param>
		private void ConstructDerivedClassesLookupTable(
			Dsl::SerializationContext serializationContext,
			Dsl::DomainDataDirectory domainDataDirectory)
		{
			derivedClasses = new Dictionary<string, Dsl::DomainClassInfo>(StringComparer.CurrentCulture);
		
			Dsl::DomainClassInfo thisDomainClass = domainDataDirectory.GetDomainClass(ClassOperation.DomainClassId);
			
			ReadOnlyCollection<Dsl::DomainClassInfo> descendants = thisDomainClass.AllDescendants;
			// check for any derived classes
			if (descendants != null)
			{
				foreach (Dsl::DomainClassInfo childClass in descendants)
				{
					// check this descendant can be instantiated
					Type childClassType = childClass.ImplementationClass;
					// Only classes that can be instantiated are entered, because the table is used
					// to create new elements. The moniker table below keeps abstract descendants
					// too, since references may point to any of them.
					if (!childClassType.IsAbstract)
					{
						// get the tag for this class
						Dsl::DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(childClass.Id);
						if (childSerializer != null)
						{
							string tag = childSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(tag))
							{
								// Add throws if two descendants' serializers report the same tag,
								// so tags have to be unique across the subtree.
								derivedClasses.Add(tag, childClass);
							}
						}
					}
				}
			} // if (descendants != null)
		}
		
		/// <summary>
		/// Tests to see if this instance of <see cref="ClassOperationSerializer"/> knows how to Deserialize 
		/// and create a Relationship instance for the provided XmlTag.  Performs the following steps:
		///     1. It gets a Moniker out of the reader.
		///     2. It looks up the Target Moniker Resolver using the Xml tag and finds the appropriate Serializer for the Target.
		///     3. Ask the Serializer to Deserialize (resolve) the moniker.
		///     4. Using this Target instance, create the relationship which ties the target and the current object
		///     5. Return the target element to the caller.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">The XmlTagName or Moniker that is to be Deserialized.</param>
		/// <param name="sourceRolePlayer">The Relationship will have a source and a target and so sourceRolePlayer is typically the parent 
		/// of this tag you are trying to Deserialize and the target is typically the ModelElement that is moniker will point to</param>
		/// <param name="relDomainClassId">Moniker + RelDomianClassId == Deserialization key into the monikerResolverDictionary to find 
		/// the appropriate <see cref="Dsl::MonikerResolver"/> </param>
		/// <param name="partition">The <see cref="Dsl::Partition" /> where the target <see cref="Dsl::ModelElement"/> is to be placed in memory</param>
		/// <returns>A <see cref="Dsl::Moniker"/> instance or null.</returns>
		public override Dsl::Moniker TryCreateMonikerInstance(
			Dsl::SerializationContext serializationContext, 
			XmlReader reader,
			Dsl::ModelElement sourceRolePlayer, 
			Guid relDomainClassId, 
			Dsl::Partition partition)
		{
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
		if (reader == null)
		{
			throw new System.ArgumentNullException("reader");
		}
		if (sourceRolePlayer == null)
		{
			throw new System.ArgumentNullException("sourceRolePlayer");
		}
		if (partition == null)
		{
			throw new System.ArgumentNullException("partition");
		}
			Dsl::Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;      
				if (string.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// check for any derived classes
					if (derivedClassMonikers == null)
					{
						// construct the lookup table
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					
					Dsl::DomainClassInfo derivedClassInfo = null;
					if (derivedClassMonikers.TryGetValue(localName, out derivedClassInfo))
					{
						if (derivedClassInfo != null)
						{
							ClassOperationSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ClassOperationSerializer;
							// This branch handles references to subtypes, such as an element whose
							// moniker tag belongs to a class derived from ClassOperation.
							moniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
						}
					}
				}
			} 
			return moniker;
		}
	
		/// <summary>
		/// Creates a Relationship instance for the provided XmlTag.  Performs the following steps:
		///     1. It gets a Moniker out of the reader.
		///     2. It looks up the Target Moniker Resolver using the Xml tag and finds the appropriate Serializer for the Target.
		///     3. Ask the Serializer to Deserialize (resolve) the moniker. Which sets Moniker.IsResolved = true, and sets the Moniker.ResolvedData = ModelElementData
		///     4. Using this Target instance, create the relationship which ties the target and the current object
		///     5. Return the target element to the caller.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="reader">The XmlTagName or Moniker that is to be Deserialized.</param>
		/// <param name="sourceRolePlayer">The Relationship will have a source and a target and so sourceRolePlayer is typically the parent 
		/// of this tag you are trying to Deserialize and the target is typically the ModelElement that is moniker will point to</param>
		/// <param name="relDomainClassId">Moniker + RelDomianClassId == LookupKey key into the monikerResolverDictionary to find the appropriate MonikerResolver </param>
		/// <param name="partition">The partition where the target ModelElement is to be placed in memory</param>
		/// <returns>A <see cref="Dsl::ModelElement"/> instance or null</returns>
		protected override Dsl::Moniker CreateMonikerInstance(Dsl::SerializationContext serializationContext, 
			XmlReader reader, Dsl::ModelElement sourceRolePlayer, Guid relDomainClassId, Dsl::Partition partition)
		{
			string unescapedMoniker = Dsl::SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			// A reference without its Name attribute can't be resolved, so it is reported and no
			// moniker is produced, and the caller skips the reference.
			if (string.IsNullOrEmpty(unescapedMoniker))
			{
				// eek! gotta have a moniker to make a reference
				ClassDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}   

			// create the moniker
			Dsl::DomainRelationshipXmlSerializer domainRelationshipSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as Dsl::DomainRelationshipXmlSerializer;
			// The relationship's serializer turns the text into a moniker against the source role
			// player, so the same name can resolve differently depending on where it appears.
			Dsl::Moniker monikerInstance = domainRelationshipSerializer.MonikerizeReference(
				serializationContext, 
				sourceRolePlayer, 
				ClassOperation.DomainClassId, 
				unescapedMoniker, 
				partition.Store);
			// we are able to fill out the location imformation
			monikerInstance.Location = serializationContext.Location;
			// fill out XmlLocationInfo if its there   
			IXmlLineInfo xmlLineInfo = reader as IXmlLineInfo;
			// Line and column are filled in only when the reader tracks positions; otherwise only
			// the file location is set. These are used to point resolution errors at the source.
			if (xmlLineInfo != null)
			{
				monikerInstance.Line = xmlLineInfo.LineNumber;
				monikerInstance.Column = xmlLineInfo.LinePosition;
			}
			
			return monikerInstance;
		}
		
		/// <summary>
		/// Helper method which constructs the derivedClasses lookup table.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="domainDataDirectory">The directory containing the domain relationships that may be serialized.</param>
		private void ConstructDerivedClassMonikersLookupTable(
			Dsl::SerializationContext serializationContext,
			Dsl::DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string, Dsl::DomainClassInfo>(StringComparer.CurrentCulture);
		
			Dsl::DomainClassInfo thisDomainClass = domainDataDirectory.GetDomainClass(ClassOperation.DomainClassId);
			
			ReadOnlyCollection<Dsl::DomainClassInfo> descendants = thisDomainClass.AllDescendants;
			// check for any derived classes
			if (descendants != null)
			{
				foreach (Dsl::DomainClassInfo childClass in descendants)
				{
					// get the tag for this class
					Dsl::DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(childClass.Id);
					if (childSerializer != null)
					{
						string tag = childSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tag))
						{
							// The same uniqueness rule applies to moniker tags: a duplicate makes
							// Add throw while the table is being built.
							derivedClassMonikers.Add(tag, childClass);
						}
					}
				}
			} // if (descendants != null)
		}
		
		/// <summary>
		/// Writes the moniker for the provided target element to the provided writer.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">The Target <see cref="ModelElement"/> instance that you want a Moniker for.</param>
		/// <param name="writer">The writer that writes out to Xml.</param>
		/// <param name="sourceRolePlayer">The Relationship will have a source and a target and so sourceRolePlayer is 
		/// typically the parent of this tag you are trying to Deserialize and the target is typically the ModelElement 
		/// that is moniker will point to. </param>
		/// <param name="relSerializer">Gets the related element's serializer for the relationship.</param>
		public override void WriteMoniker(
			Dsl::SerializationContext serializationContext,
			Dsl::ModelElement element, 
			XmlWriter writer, 
			Dsl::ModelElement sourceRolePlayer, 
			Dsl::DomainRelationshipXmlSerializer relSerializer)
		{ 
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
		if (element == null)
		{
			throw new System.ArgumentNullException("element");
		}
		if (writer == null)
		{
			throw new System.ArgumentNullException("writer");
		}
		if (sourceRolePlayer == null)
		{
			throw new System.ArgumentNullException("sourceRolePlayer");
		}
    
		if (relSerializer == null)
		{
			throw new System.ArgumentNullException("relSerializer");
		}
    
			string moniker = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			writer.WriteStartElement(this.MonikerTagName);
			// The attribute name has to match MonikerAttributeName, because CreateMonikerInstance
			// reads the reference back from that attribute.
			writer.WriteAttributeString(this.MonikerAttributeName, moniker);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes the Xml for the provided <see cref="Dsl::ModelElement"/> instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element"><see cref="Dsl::ModelElement"/> that is to be Written to Xml.</param>
		/// <param name="writer">Xml Writer</param>
		/// <param name="rootElementSettings">Additional Information about the Root element that we are going to write.</param>
		public override void Write(
			Dsl::SerializationContext serializationContext,
			Dsl::ModelElement element, 
			XmlWriter writer, 
			Dsl::RootElementSettings rootElementSettings)
		{
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
		if (element == null)
		{
			throw new System.ArgumentNullException("element");
		}
		if (writer == null)
		{
			throw new System.ArgumentNullException("writer");
		}
    
    
			// Root settings are only passed when this element is the document root. Only then are
			// the schema namespace and the four-part dslVersion attribute written.
			if (rootElementSettings != null)
			{
				if (!string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				{
					writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				}
				else
				{
					writer.WriteStartElement(this.XmlTagName);
				}
				if (rootElementSettings.Version != null)
				{
					writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
				}
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}

			//write out all properties into XML elements, in a default manner that can be customized
			this.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Children are skipped once attribute writing has failed, but the end tag is still
			// written so the output stays well formed.
			if (!serializationContext.Result.Failed)
			{
				//write out all elements in XML form, with monikers being used to reference model elements that might have been
				//serialized via another serializer to another part of the XML tree
				base.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes the base class's properties as Xml attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element"><see cref="Dsl::ModelElement"/> that is to be Written to Xml.</param>
		/// <param name="writer">Xml Writer</param>
		protected override void WritePropertiesAsAttributes(
			Dsl::SerializationContext serializationContext,
			Dsl::ModelElement element, 
			XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			ClassOperation tempClassOperation = element as ClassOperation;
			if (!serializationContext.Result.Failed)
			{
				bool isAbstract = tempClassOperation.IsAbstract;      
				string stringIsAbstract = Dsl::SerializationUtilities.GetString<bool>(serializationContext, isAbstract);
				if (!serializationContext.Result.Failed)
				{
					// The attribute is written only when it differs from the default "False" or
					// when the context asks for defaults; a reader that finds no attribute keeps
					// the element's own value.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(stringIsAbstract, "False") != 0)
					{
						writer.WriteAttributeString("IsAbstract", stringIsAbstract);
					}
				}
			}
		}

		/// <summary>
		/// Calculate the namespace qualified name from the surrounding model.    
		/// 
		/// Appends a forward slash followed by the Name property        
		/// 
		/// </summary>
		/// <param name="directory">The DSL serializer directory (Legacy parameter is never used.)</param>
		/// <param name="element">The element to calculate the namespace-qualified name from.</param>
		/// <returns>System.String</returns>
		public override string CalculateQualifiedName(
			Dsl::DomainXmlSerializerDirectory directory, 
			Dsl::ModelElement element)
		{
			if (directory == null)
			{
				throw new System.ArgumentNullException("directory");
			}
		if (element == null)
		{
			throw new System.ArgumentNullException("element");
		}
			ClassOperation thisElement = element as ClassOperation;
			string elementName = thisElement.Name;      
			Dsl::ModelElement parentElement = Dsl::DomainClassInfo.FindEmbeddingElement(thisElement);
			string parentQualifiedName = null;
			if (parentElement != null)
			{
				// The parent's own serializer is asked for its name, so the path is built
				// recursively up the embedding chain.
				Dsl::DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parentElement.GetDomainClass().Id);
				parentQualifiedName = parentSerializer.CalculateQualifiedName(directory, parentElement);
			}
			
			if (string.IsNullOrEmpty(parentQualifiedName))
			{
				// An element with no embedding parent, or whose parent has no qualified name, gets
				// a single leading slash: an operation named "Run" gives "/Run".
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, "/{0}", elementName);
			}
			
			// A fully qualified parent is used as it is: "/Model/Shape" with "Run" gives
			// "/Model/Shape/Run". Otherwise a slash is added in front: "Shape" gives "/Shape/Run".
			return Dsl::SimpleMonikerResolver.IsFullyQualified(parentQualifiedName)
				? string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}/{1}", parentQualifiedName, elementName)
				: string.Format(System.Globalization.CultureInfo.CurrentCulture, "/{0}/{1}", parentQualifiedName, elementName);
		}
    
		/// <summary>
		/// Get qualifier of the model element to use for composing monikers.
		/// This method will ask the parent model element for its qualifier and append a / character to the value if the
		///     parent model element is fully qualified </summary>      
		/// <param name="directory">The DSL serializer directory (Legacy parameter is never used.)</param>    
		/// <param name="element"> The element whose qualifier should be returned.</param>
		/// <returns> Moniker qualifier string or null if no qualification can be determined from <paramref name="element"/>.
		/// The string will not be empty and will have no white space characters.</returns>
		public override string GetMonikerQualifier(
			Dsl::DomainXmlSerializerDirectory directory, 
			Dsl::ModelElement element)
		{
			if (directory == null)
			{
				throw new System.ArgumentNullException("directory");
			}
		if (element == null)
		{
			throw new System.ArgumentNullException("element");
		}
    
			ClassOperation thisElement = element as ClassOperation;
			//Find parent model
			Dsl::ModelElement parentElement = Dsl::DomainClassInfo.FindEmbeddingElement(thisElement);
			if (parentElement != null)
			{
			// The operation adds nothing of its own; it passes on whatever qualifier its embedding
			// parent produces.
			return
					directory.GetSerializer(parentElement.GetDomainClass().Id)
					.GetMonikerQualifier(directory, parentElement);
			}
			// An element that isn't embedded anywhere gets an empty qualifier, not null.
			return string.Empty;
		}

		#endregion Public methods 
    }
}
