namespace dorbevo.Modelling.Components
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	
	
	/// <summary>
	/// Serializer for Component elements. It reads and writes the "kind" attribute, the embedded
	/// ports, and the subclasses and children held as name references. It also resolves
	/// derived-class tags so a subclass element can be read through this serializer.
	/// </summary>
	public class ComponentSerializer : CommentableSerializer
	{
		
		/// <summary>
		/// Maps the XML tag of each non-abstract descendant class to its class info. It is built on
		/// first use by TryCreateInstance and then reused for the life of this serializer instance.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, DomainClassInfo> derivedClasses;
		
		/// <summary>
		/// Maps the moniker tag of each descendant class to its class info. It is built on first
		/// use by TryCreateMonikerInstance and then reused.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, DomainClassInfo> derivedClassMonikers;
		
		public ComponentSerializer()
		{
		}
		
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return "component";
			}
		}
		
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return "componentMoniker";
			}
		}
		
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return "name";
			}
		}
		
		#region Serializer Overrides
		
		/// <summary>
		/// Loads the attributes and child elements for the specified model element
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">Model element to be loaded.</param>
		/// <param name="reader">Xml reader positioned at the element to be deserialized.</param>
		/// <exception cref="ArgumentNullException"><paramref name="serializationContext"/> is null</exception>
		/// <exception cref="ArgumentNullException"><paramref name="element"/> is null</exception>
		/// <exception cref="ArgumentNullException"><paramref name="reader"/> is null</exception>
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
			// Read the attributes into their corresponding property.
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				// This moves the reader into the content, so the loop below sees the first child
				// node rather than the component start tag.
				SerializationUtilities.SkipToFirstChild(reader);
				while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
				{
					this.ReadElements(serializationContext, element, reader);
					// If the reader is still on an element after ReadElements, no handler
					// recognised it. Skipping it is what lets the loop move on; without the skip
					// the same element would be seen again on every pass.
					if ((!serializationContext.Result.Failed && !reader.EOF) && (reader.NodeType == XmlNodeType.Element))
					{
						// Ignore it since it is not Component
						ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			// This always runs, for empty and non-empty elements alike. It leaves the reader past
			// this component's end tag, so a caller's loop resumes at the next sibling.
			SerializationUtilities.Skip(reader);
		}
		
		/// <summary>
		/// Reads the serialized attributes for the element.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The model element to be loaded.</param>
		/// <param name="reader">The xml reader positioned at the model element to be deserialized.</param>
		/// <exception cref="ArgumentNullException"><paramref name="serializationContext"/> is null</exception>
		/// <exception cref="ArgumentNullException"><paramref name="element"/> is null</exception>
		/// <exception cref="ArgumentNullException"><paramref name="reader"/> is null</exception>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// The element must be a Component. Any other type leaves this null, and setting Kind
			// would fail.
			Component component = element as Component;
			if (!serializationContext.Result.Failed)
			{
				// A missing attribute leaves Kind as it was and raises no message.
				string rawValue = reader.GetAttribute("kind");
				if (rawValue != null)
				{
					string loadedValue;
					// If the unescaped text cannot be converted, Kind is left unchanged and the
					// raw text is reported.
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(rawValue), out loadedValue))
					{
						component.Kind = loadedValue;
					}
					else
					{
						ComponentsDesignerSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "kind", typeof(string), rawValue);
					}
				}
			}
		}
		
		/// <summary>
		/// Creates an instance and loads its child elements.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The model element to be loaded.</param>
		/// <param name="reader">The xml reader positioned at the model element to be deserialized.</param>
		/// <exception cref="ArgumentNullException"><paramref name="serializationContext"/> is null</exception>
		/// <exception cref="ArgumentNullException"><paramref name="element"/> is null</exception>
		/// <exception cref="ArgumentNullException"><paramref name="reader"/> is null</exception>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
			Component component = element as Component;
			// look for child elements;
			if ((!serializationContext.Result.Failed && !reader.EOF) && (reader.NodeType == XmlNodeType.Element))
			{
				ReadChildElements(serializationContext, component, reader);
			}
		}
		
		private static void ReadChildElements(SerializationContext serializationContext, Component element, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				switch (reader.LocalName)
				{
					case "ports":
						if (reader.IsEmptyElement)
						{
							SerializationUtilities.Skip(reader);
						}
						else
						{
							SerializationUtilities.SkipToFirstChild(reader);
							ReadComponentHasPortsInstances(serializationContext, element, reader);
							// The inner reader stops at the wrapper's end tag. This skip consumes
							// that tag so the switch sees the next wrapper.
							SerializationUtilities.Skip(reader);
						}
						break;
					case "subclasses":
						if (reader.IsEmptyElement)
						{
							SerializationUtilities.Skip(reader);
						}
						else
						{
							SerializationUtilities.SkipToFirstChild(reader);
							ReadGeneralizationInstances(serializationContext, element, reader);
							SerializationUtilities.Skip(reader);
						}
						break;
					case "children":
						if (reader.IsEmptyElement)
						{
							SerializationUtilities.Skip(reader);
						}
						else
						{
							SerializationUtilities.SkipToFirstChild(reader);
							ReadComponentReferencesChildrenInstances(serializationContext, element, reader);
							SerializationUtilities.Skip(reader);
						}
						break;
					default:
						// An unknown tag is not consumed here. Returning hands it back to Read,
						// which reports it as unexpected and skips it.
						return;
				}
			}
		}
		
		private static void ReadComponentHasPortsInstances(SerializationContext serializationContext, Component element, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				// Get the serializer for the target the class implied by the element name
				// if the element name matches the name of the class that we expect then use the current serializer.
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(ComponentPort.DomainClassId);
				// This returns null when the tag is neither the port tag nor a derived port tag.
				// That is how the long relationship form is told apart from a bare port.
				ComponentPort newTarget = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as ComponentPort;
				if (newTarget != null)
				{
					element.Ports.Add(newTarget);
					DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(newTarget.GetDomainClass().Id);
					targetSerializer.Read(serializationContext, newTarget, reader);
				}
				else
				{
					Type expectedType = typeof(ComponentHasPorts);
					DomainRelationshipXmlSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(ComponentHasPorts.DomainClassId) as DomainRelationshipXmlSerializer;
					ComponentHasPorts newLink = relationshipSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ComponentHasPorts;
					if (newLink != null)
					{
						// Links of exactly this type are written in short form, with only the
						// port; see WriteChildElements. Finding one in long form is reported but
						// still loaded. Derived link types are expected in long form and raise no
						// message.
						if (newLink.GetType() == expectedType)
						{
							ComponentsDesignerSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(ComponentHasPorts));
						}
						// The long form carries only the port side, so the owning component is
						// attached here before the link reads its own content.
						DomainRoleInfo.SetRolePlayer(newLink, ComponentHasPorts.ComponentDomainRoleId, element);
						DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(newLink.GetDomainClass().Id);
						linkSerializer.Read(serializationContext, newLink, reader);
					}
					else
					{
						// The element is neither a port nor a link. Skipping it keeps the loop
						// from stalling on it.
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}
		
		private static void ReadGeneralizationInstances(SerializationContext serializationContext, Component element, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				DomainClassXmlSerializer domainSerializer = serializationContext.Directory.GetSerializer(Component.DomainClassId);
				// The component serializer is used because the subclass side of this link is a
				// Component. A null result means the element is not a moniker tag or has no name.
				Moniker subclassMoniker = domainSerializer.TryCreateMonikerInstance(serializationContext, reader, element, Generalization.DomainClassId, element.Partition);
				if (subclassMoniker != null)
				{
					// The link is created against an unresolved moniker. The subclass itself is
					// matched by name after loading, so it may appear later in the file.
					new Generalization(
							element.Partition,
							new RoleAssignment(Generalization.SuperclassDomainRoleId, element),
							new RoleAssignment(Generalization.SubclassDomainRoleId, subclassMoniker)
						);
					// The moniker element has no content that needs reading. This moves past it.
					SerializationUtilities.Skip(reader);
				}
				else
				{
					Type expectedType = typeof(Generalization);
					DomainRelationshipXmlSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(Generalization.DomainClassId) as DomainRelationshipXmlSerializer;
					Generalization newElement = relationshipSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Generalization;
					if (newElement != null)
					{
						// As with ports, a plain Generalization in long form is reported, because
						// the writer always puts it in moniker form.
						if (newElement.GetType() == expectedType)
						{
							ComponentsDesignerSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(Generalization));
						}
						// Only the superclass side is fixed here. The subclass side is read from
						// the link's own content.
						DomainRoleInfo.SetRolePlayer(newElement, Generalization.SuperclassDomainRoleId, element);
						DomainClassXmlSerializer elementSerializer = serializationContext.Directory.GetSerializer(newElement.GetDomainClass().Id);
						elementSerializer.Read(serializationContext, newElement, reader);
					}
					else
					{
						// The element is neither a moniker nor a link, so it is skipped to keep
						// the loop moving.
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}
		
		private static void ReadComponentReferencesChildrenInstances(SerializationContext serializationContext, Component element, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				DomainClassXmlSerializer domainSerializer = serializationContext.Directory.GetSerializer(Component.DomainClassId);
				Moniker childMoniker = domainSerializer.TryCreateMonikerInstance(serializationContext, reader, element, ComponentReferencesChildren.DomainClassId, element.Partition);
				if (childMoniker != null)
				{
					// The child is referenced by name and resolved later, so the child need not be
					// loaded yet.
					new ComponentReferencesChildren(
							element.Partition,
							new RoleAssignment(ComponentReferencesChildren.ParentDomainRoleId, element),
							new RoleAssignment(ComponentReferencesChildren.ChildDomainRoleId, childMoniker)
						);
					SerializationUtilities.Skip(reader);
				}
				else
				{
					Type expectedType = typeof(ComponentReferencesChildren);
					DomainRelationshipXmlSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(ComponentReferencesChildren.DomainClassId) as DomainRelationshipXmlSerializer;
					ComponentReferencesChildren newElement = relationshipSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ComponentReferencesChildren;
					if (newElement != null)
					{
						if (newElement.GetType() == expectedType)
						{
							ComponentsDesignerSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(ComponentReferencesChildren));
						}
						// The parent side is fixed to this component. The child side comes from
						// the link's own content.
						DomainRoleInfo.SetRolePlayer(newElement, ComponentReferencesChildren.ParentDomainRoleId, element);
						DomainClassXmlSerializer elementSerializer = serializationContext.Directory.GetSerializer(newElement.GetDomainClass().Id);
						elementSerializer.Read(serializationContext, newElement, reader);
					}
					else
					{
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}
		
		/// <summary>
		/// Xml serializer support method: creates an instance of the right class or DomainClassXmlSerializer.TryCreateInstance
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The Xml reader.</param>
		/// <param name="partition">The partition.</param>
		/// <exception cref="ArgumentNullException"><paramref name="serializationContext"/> is null</exception>
		/// <exception cref="ArgumentNullException"><paramref name="reader"/> is null</exception>
		/// <exception cref="ArgumentNullException"><paramref name="partition"/> is null</exception>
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
			ModelElement newElement = null;
			if ((!serializationContext.Result.Failed && !reader.EOF) && (reader.NodeType == System.Xml.XmlNodeType.Element))
			{
				string localName = reader.LocalName;
				// Tags are compared with the current culture, not ordinally. Tag names stored in
				// the lookup tables use the same comparer, so both lookups agree.
				if (String.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					newElement = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built only when a tag does not match this class's own tag.
					// Files holding only plain components never build it.
					if (this.derivedClasses == null)
					{
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClass = null;
					// An unknown tag yields null, not an error. The caller then tries other forms
					// or skips the element.
					if (this.derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						// The descendant's serializer is cast to ComponentSerializer. A descendant
						// whose serializer is not one would leave this null.
						ComponentSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ComponentSerializer;
						newElement = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return newElement;
		}
		
		/// <summary>
		/// To be overriden by generated serializers.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The reader.</param>
		/// <param name="partition">The partition.</param>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new Component(partition);
		}
		
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// The comparer must match the one used when comparing the own tag in
			// TryCreateInstance.
			this.derivedClasses = new System.Collections.Generic.Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo root = domainDataDirectory.GetDomainClass(Component.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> descendants = root.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo subclass in descendants)
				{
					Type managedType = subclass.ImplementationClass;
					// Abstract classes cannot be created, so they get no entry here. The moniker
					// table below keeps them, because a reference may name any descendant.
					if (!managedType.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(subclass.Id);
						if (serializer != null)
						{
							string tag = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(tag))
							{
								// Dictionary.Add throws if two descendants share a tag, so tags
								// must be unique across the hierarchy.
								this.derivedClasses.Add(tag, subclass);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Xml serializer support method: creates a Moniker instance of the right class or DomainRelationshipXmlSerializer.TryCreateMonikerInstance
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The Xml reader.</param>
		/// <param name="sourceRolePlayer">The source role player.</param>
		/// <param name="relDomainClassId">The id of the DSL relationship to monikerize</param>
		/// <param name="partition">The partition in which any element should be created.</param>
		/// <exception cref="ArgumentNullException"><paramref name="serializationContext"/> is null</exception>
		/// <exception cref="ArgumentNullException"><paramref name="reader"/> is null</exception>
		/// <exception cref="ArgumentNullException"><paramref name="sourceRolePlayer"/> is null</exception>
		/// <exception cref="ArgumentNullException"><paramref name="partition"/> is null</exception>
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
			Moniker moniker = null;
			if ((!serializationContext.Result.Failed && !reader.EOF) && (reader.NodeType == System.Xml.XmlNodeType.Element))
			{
				string localName = reader.LocalName;
				// A tag matching this class's moniker tag is handled directly. Other tags are
				// looked up among descendant moniker tags.
				if (String.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (this.derivedClassMonikers == null)
					{
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClass = null;
					if (this.derivedClassMonikers.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						ComponentSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ComponentSerializer;
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}
		
		/// <summary>
		/// To be overriden by generated serializers
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The reader.</param>
		/// <param name="sourceRolePlayer">The source of the relationship we're monikerizing.</param>
		/// <param name="relDomainClassId">The id of the DSL relationship to monikerize</param>
		/// <param name="partition">The partition.</param>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// A missing attribute and an empty name are treated alike. Both are reported, and null
			// is returned so the caller can try the long form.
			string monikerName = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			if (string.IsNullOrEmpty(monikerName))
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			DomainRelationshipXmlSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			// The reference is typed as Component, so name resolution searches Component elements
			// whatever the concrete tag was.
			Moniker result = relationshipSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, Component.DomainClassId, monikerName, partition.Store);
			// The file location, line and column are kept on the moniker so a later failure to
			// resolve the name can point at the source. Line and column are set only when the
			// reader supplies line info.
			result.Location = serializationContext.Location;
			IXmlLineInfo xmlLineInfo = reader as IXmlLineInfo;
			if (xmlLineInfo != null)
			{
				result.Line = xmlLineInfo.LineNumber;
				result.Column = xmlLineInfo.LinePosition;
			}
			return result;
		}

		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new System.Collections.Generic.Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo root = domainDataDirectory.GetDomainClass(Component.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> descendants = root.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo subclass in descendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(subclass.Id);
					if (serializer != null)
					{
						string tag = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tag))
						{
							// A duplicate moniker tag across descendants makes Add throw here as
							// well.
							this.derivedClassMonikers.Add(tag, subclass);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Write a newly-created moniker for a specified element
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element.</param>
		/// <param name="writer">The Xml writer.</param>
		/// <param name="sourceRolePlayer">The source element of the relationship we're monikerizing.</param>
		/// <param name="relSerializer">The serializer responsible for serializing the monikerized relationship.</param>
		/// <exception cref="ArgumentNullException"><paramref name="serializationContext"/> is null</exception>
		/// <exception cref="ArgumentNullException"><paramref name="element"/> is null</exception>
		/// <exception cref="ArgumentNullException"><paramref name="writer"/> is null</exception>
		/// <exception cref="ArgumentNullException"><paramref name="sourceRolePlayer"/> is null</exception>
		/// <exception cref="ArgumentNullException"><paramref name="relSerializer"/> is null</exception>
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
			// Get the reference string.
			string monikerName = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, monikerName);
			writer.WriteEndElement();
		}
		
		/// <summary>
		/// Saves the root element and any properties or child elements of the element.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The model element to be saved.</param>
		/// <param name="writer">The xml writer to write the element to.</param>
		/// <param name="rootElementSettings">The Xml namespace, version number, and DSL version number to write out at the
		/// root element.  May be null if this element is not the root of a document.</param>
		/// <exception cref="ArgumentNullException"><paramref name="serializationContext"/> is null</exception>
		/// <exception cref="ArgumentNullException"><paramref name="element"/> is null</exception>
		/// <exception cref="ArgumentNullException"><paramref name="writer"/> is null</exception>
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
			// A namespace is written only when root settings carry one. Nested components are
			// written without a namespace.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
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
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			// If attributes failed, no children are written. The end tag below still closes the
			// element, so the document stays balanced.
			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}
		
		/// <summary>
		/// Saves the serialized attributes for the model element.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The model element to be saved.</param>
		/// <param name="writer">The xml writer to write the element to.</param>
		/// <exception cref="ArgumentNullException"><paramref name="serializationContext"/> is null</exception>
		/// <exception cref="ArgumentNullException"><paramref name="element"/> is null</exception>
		/// <exception cref="ArgumentNullException"><paramref name="writer"/> is null</exception>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			Component component = element as Component;
			if (!serializationContext.Result.Failed)
			{
				string propertyValue = component.Kind;
				// A null Kind is never written.
				if (!serializationContext.Result.Failed && propertyValue != null)
				{
					// An empty Kind is left out unless the context asks for default values. On
					// load, the missing attribute leaves Kind at its default.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || String.CompareOrdinal(propertyValue, string.Empty) != 0)
					{
						writer.WriteAttributeString("kind", propertyValue);
						
					}
				}
			}
		}
		
		/// <summary>
		/// Saves any properties or child elements of the element.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The model element to be saved.</param>
		/// <param name="writer">The xml writer to write the element to.</param>
		/// <exception cref="ArgumentNullException"><paramref name="serializationContext"/> is null</exception>
		/// <exception cref="ArgumentNullException"><paramref name="element"/> is null</exception>
		/// <exception cref="ArgumentNullException"><paramref name="writer"/> is null</exception>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
			Component component = element as Component;
			if (!serializationContext.Result.Failed)
			{
				WriteChildElements(serializationContext, component, writer);
			}
		}
		
		private static void WriteChildElements(SerializationContext serializationContext, Component element, XmlWriter writer)
		{
			// - Relationship ComponentHasPorts, embedding: the ports are written in full.
			System.Collections.ObjectModel.ReadOnlyCollection<ComponentHasPorts> links = ComponentHasPorts.GetLinksToPorts(element);
			// The wrapper is written only when there are links. The reader also accepts an empty
			// or absent wrapper.
			if (!serializationContext.Result.Failed && links.Count > 0)
			{
				writer.WriteStartElement("ports");
				Type expectedType = typeof(ComponentHasPorts);
				foreach (ComponentHasPorts childElement in links)
				{
					// Writing stops at the first failure. The wrapper's end tag below is still
					// written.
					if (serializationContext.Result.Failed) {break;}
					// A derived link type is written in full through its own serializer so its
					// extra data survives. A plain link writes just the port, which is the short
					// form the reader expects.
					if (childElement.GetType() != expectedType)
					{
						DomainClassXmlSerializer elementSerializer = serializationContext.Directory.GetSerializer(childElement.GetDomainClass().Id);
						elementSerializer.Write(serializationContext, childElement, writer);
					}
					else
					{
						ModelElement rolePlayer = childElement.Port;
						DomainClassXmlSerializer rolePlayerSerializer = serializationContext.Directory.GetSerializer(rolePlayer.GetDomainClass().Id);
						rolePlayerSerializer.Write(serializationContext, rolePlayer, writer);
					}
				}
				writer.WriteEndElement();
			}
			
			// - Relationship Generalization, reference: the subclasses are written as monikers.
			System.Collections.ObjectModel.ReadOnlyCollection<Generalization> subclassLinks = Generalization.GetLinksToSubclasses(element);
			if (!serializationContext.Result.Failed && subclassLinks.Count > 0)
			{
				// One relationship serializer is shared by all monikers in this group. It forms
				// each reference string relative to this component.
				DomainRelationshipXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(Generalization.DomainClassId) as DomainRelationshipXmlSerializer;
				writer.WriteStartElement("subclasses");
				Type expectedType = typeof(Generalization);
				foreach (Generalization childElement in subclassLinks)
				{
					if (serializationContext.Result.Failed) {break;}
					// A derived Generalization is written in full. A plain one becomes a moniker
					// naming the subclass.
					if (childElement.GetType() != expectedType)
					{
						DomainClassXmlSerializer elementSerializer = serializationContext.Directory.GetSerializer(childElement.GetDomainClass().Id);
						elementSerializer.Write(serializationContext, childElement, writer);
					}
					else
					{
						ModelElement rolePlayer = childElement.Subclass;
						DomainClassXmlSerializer rolePlayerSerializer = serializationContext.Directory.GetSerializer(rolePlayer.GetDomainClass().Id);
						// The component is passed as source so the reference can be written
						// relative to it.
						rolePlayerSerializer.WriteMoniker(serializationContext, rolePlayer, writer, element, linkSerializer);
					}
				}
				writer.WriteEndElement();
			}
			
			// - Relationship ComponentReferencesChildren, reference: the children are written as monikers.
			System.Collections.ObjectModel.ReadOnlyCollection<ComponentReferencesChildren> childLinks = ComponentReferencesChildren.GetLinksToChildren(element);
			if (!serializationContext.Result.Failed && childLinks.Count > 0)
			{
				DomainRelationshipXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(ComponentReferencesChildren.DomainClassId) as DomainRelationshipXmlSerializer;
				writer.WriteStartElement("children");
				Type expectedType = typeof(ComponentReferencesChildren);
				foreach (ComponentReferencesChildren childElement in childLinks)
				{
					if (serializationContext.Result.Failed) {break;}
					// A derived link is written in full, and a plain one as a moniker naming the
					// child.
					if (childElement.GetType() != expectedType)
					{
						DomainClassXmlSerializer elementSerializer = serializationContext.Directory.GetSerializer(childElement.GetDomainClass().Id);
						elementSerializer.Write(serializationContext, childElement, writer);
					}
					else
					{
						ModelElement rolePlayer = childElement.Child;
						DomainClassXmlSerializer rolePlayerSerializer = serializationContext.Directory.GetSerializer(rolePlayer.GetDomainClass().Id);
						rolePlayerSerializer.WriteMoniker(serializationContext, rolePlayer, writer, element, linkSerializer);
					}
				}
				writer.WriteEndElement();
			}
		}
		
		/// <summary>
		/// Actual implementation of the CalculateQualifiedName method.
		/// </summary>
		/// <param name="directory">Serializer directory to use for a given element (TypeId).</param>
		/// <param name="element">Element used to decide which serializer to use.</param>
		/// <exception cref="ArgumentNullException"><paramref name="directory"/> is null</exception>
		/// <exception cref="ArgumentNullException"><paramref name="element"/> is null</exception>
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
			Component targetElement = element as Component;
			string ownName = targetElement.Name;
			string embedderQualifiedName = null;
			// find out the element that's embedding element.
			// walk the relation to the parent element.
			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(targetElement);
			if (embeddingElement != null)
			{
				DomainClassXmlSerializer embeddingElementSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				embedderQualifiedName = embeddingElementSerializer.CalculateQualifiedName(directory, embeddingElement);
			}
			if (string.IsNullOrEmpty(embedderQualifiedName))
			{
				// With no embedder, or an embedder with an empty name, the name is rooted
				// directly. For example, a component "A" gives "/A".
				return string.Format(CultureInfo.CurrentCulture, "/{0}", ownName);
			}
			else if (SimpleMonikerResolver.IsFullyQualified(embedderQualifiedName))
			{
				// If the embedder name is already qualified, for example "/M", only the separator
				// is added, giving "/M/A".
				return string.Format(CultureInfo.CurrentCulture, "{0}/{1}", embedderQualifiedName, ownName);
			}
			else
			{
				// If the embedder name is not qualified, for example "M", a leading slash is added
				// as well, giving "/M/A".
				return string.Format(CultureInfo.CurrentCulture, "/{0}/{1}", embedderQualifiedName, ownName);
			}
		}
		
		/// <summary>
		/// Actual implementation of GetMonikerQualifier.
		/// </summary>
		/// <param name="directory">Serializer directory to use for a given element (TypeId).</param>
		/// <param name="element">Element used to decide which serializer to use.</param>
		/// <exception cref="ArgumentNullException"><paramref name="directory"/> is null</exception>
		/// <exception cref="ArgumentNullException"><paramref name="element"/> is null</exception>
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
			Component targetElement = element as Component;
			// find out the element that's embedding element.
			// walk the relation to the parent element.
			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(targetElement);
			if (embeddingElement != null)
			{
				DomainClassXmlSerializer embeddingElementSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				// The qualifier comes entirely from the embedding chain. The component adds
				// nothing of its own.
				return embeddingElementSerializer.GetMonikerQualifier(directory, embeddingElement);
			}
			// An element with no embedder has an empty qualifier.
			return string.Empty;
		}
		#endregion
	}
}
