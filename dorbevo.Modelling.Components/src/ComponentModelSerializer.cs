/*
 * Reads and writes a component model element and its child comments and components as XML for a
 * Visual Studio modeling store, and builds the monikers and qualified names that let other
 * elements refer to it. ReadRootElement checks the dslVersion attribute and may wrap the reader in
 * a schema-validating reader before calling Read. Read takes attributes first, then child
 * sections, through ReadElements and ReadChildElements. Writing mirrors this: WriteRootElement
 * supplies namespace and version to Write, which emits attributes and then the comments and
 * components sections. Every loop stops as soon as serializationContext.Result.Failed is set. Two
 * lookup tables, each built on first need and kept per serializer instance, send tags of
 * descendant classes to those classes' own serializers.
 */
namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// XML serialization helper for ComponentModel.
	/// </summary>
	public class ComponentModelSerializer : NamedElementSerializer
	{
		/// <summary>
		/// Per-document lookup table for qualified name to derived class
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		/// <summary>
		/// Per-document lookup table for moniker to derived class
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Constructor, initializes an empty serializer
		/// </summary>
		public ComponentModelSerializer()
		{
		}

		#region Overrides

		/// <summary>
		/// Tag name that is expected for elements of this type
		/// </summary>
		public override string XmlTagName
		{
			// TryCreateInstance compares reader.LocalName with this value and Write emits it as
			// the start tag, so changing it changes which elements read back as this class.
			[System.Diagnostics.DebuggerStepThrough]
			get { return "componentModel"; }
		}

		/// <summary>
		/// Name of the tag used to embed a moniker for elements of this type
		/// </summary>
		public override string MonikerTagName
		{
			// TryCreateMonikerInstance matches this tag, WriteMoniker emits it, and descendants'
			// values become keys of the moniker lookup table.
			[System.Diagnostics.DebuggerStepThrough]
			get { return "componentModelMoniker"; }
		}

		/// <summary>
		/// Name of the attribute within the moniker tag which contains the actual moniker value for elements of this type.
		/// </summary>
		public override string MonikerAttributeName
		{
			// CreateMonikerInstance reads the reference text from this attribute and WriteMoniker
			// writes it, so both sides must use the same name.
			[System.Diagnostics.DebuggerStepThrough]
			get { return "name"; }
		}

		/// <summary>
		/// Reads the specified model element.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The model element.</param>
		/// <param name="reader">The XML reader positioned on an element matching this XmlTagName.</param>
		/// <remarks>When implementing this method, read the element, its properties and children.
		/// Leave the reader positioned on the closing tag or on an empty start tag.</remarks>
		public override void Read(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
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
			// Attributes are read before any child; if that fails, no children are read, but the
			// final Skip still runs.
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// An empty element has no children to walk; for example, a self-closing componentModel
			// tag goes straight to the final Skip.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
				// The loop is needed because ReadElements returns at the first tag it does not
				// recognize; the unknown tag is reported and skipped, and reading resumes with the
				// next sibling.
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					this.ReadElements(serializationContext, element, reader);
					// Example: children comments, then an unknown element, then components:
					// comments is read, the unknown one is reported as unexpected and skipped, and
					// the next pass reads components.
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
				}
			}

			// Consumes the rest of this element, so the caller continues with whatever follows it.
			Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Overrides the child-element reader: the base reader takes inherited child elements
		/// first, then this class's own sections are read while the reader still sits on an
		/// element.
		/// </summary>
		protected override void ReadElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
			ComponentModel typedElement = element as ComponentModel;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				ComponentModelSerializer.ReadChildElements(serializationContext, typedElement, reader);
			}
		}

		/// <summary>
		/// Dispatches on each child's local name; the comments and components sections may come in
		/// either order and more than once, and the first other name returns control to the caller.
		/// </summary>
		private static void ReadChildElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, ComponentModel element, System.Xml.XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				switch (reader.LocalName)
				{
					case "comments":
						// An empty section such as a self-closing comments tag holds nothing, so
						// it is only skipped.
						if (reader.IsEmptyElement)
						{
							Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
						else
						{
							// Steps inside the section, reads every entry, then Skip consumes the
							// section's end so the switch sees the next section.
							Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
							ComponentModelSerializer.ReadComponentModelHasCommentsInstances(serializationContext, element, reader);
							Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
						break;
					case "components":
						// Same handling as the comments section: empty sections are skipped, and
						// non-empty ones are entered, read and then closed.
						if (reader.IsEmptyElement)
						{
							Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
						else
						{
							Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
							ComponentModelSerializer.ReadComponentModelHasComponentsInstances(serializationContext, element, reader);
							Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
						break;
					default:
						return;
				}
			}
		}

		/// <summary>
		/// Each entry of the comments section may be written in either of two forms. The short form
		/// is a bare Comment element. The full form is a ComponentModelHasComments relationship
		/// element. Both are tried in that order, and an entry matching neither is skipped with no
		/// message.
		/// </summary>
		private static void ReadComponentModelHasCommentsInstances(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, ComponentModel element, System.Xml.XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				{
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer sourceSerializer = serializationContext.Directory.GetSerializer(dorbevo.Modelling.Components.Comment.DomainClassId);
					// TryCreateInstance returns null when the tag is not a Comment tag or the tag
					// of a Comment descendant, which lets control fall through to the full-form
					// attempt.
					Comment createdElement = sourceSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Comment;
					if (createdElement != null)
					{
						// Adding to Comments creates the embedding link itself, which is why the
						// short form needs no relationship element.
						element.Comments.Add(createdElement);
						// The serializer is chosen by the created element's actual domain class,
						// so a descendant of Comment reads its own attributes and children.
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer__targetClassDomainClass = serializationContext.Directory.GetSerializer((createdElement.GetDomainClass()).Id);
						serializer__targetClassDomainClass.Read(serializationContext, createdElement, reader);
						continue;
					}
				}
				{
					System.Type expectedType = typeof(ComponentModelHasComments);
					Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(dorbevo.Modelling.Components.ComponentModelHasComments.DomainClassId) as Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;
					ComponentModelHasComments createdElement = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ComponentModelHasComments;
					if (createdElement != null)
					{
						// Only the exact relationship type gets the short-form message; descendant
						// relationship types are written in full form by WriteChildElements, so
						// they read back with no message. Either way the entry is still accepted.
						if (createdElement.GetType() == expectedType)
						{
							ComponentsDesignerSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(ComponentModelHasComments));
						}
						// Attaches the model as the ComponentModel end of the link; the other end
						// is filled when the link's serializer reads its contents.
						Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(createdElement, dorbevo.Modelling.Components.ComponentModelHasComments.ComponentModelDomainRoleId, element);
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer__targetClassDomainClass = serializationContext.Directory.GetSerializer((createdElement.GetDomainClass()).Id);
						serializer__targetClassDomainClass.Read(serializationContext, createdElement, reader);
						continue;
					}
				}

				// Reached when neither form matched; the element is dropped silently so the loop
				// can go on with the next entry.
				Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
			}
		}

		/// <summary>
		/// Components use the opposite preference to comments. The full ComponentModelHasComponents
		/// relationship form is tried first. A bare Component element is still accepted, but it
		/// raises an ExpectingFullFormRelationship message.
		/// </summary>
		private static void ReadComponentModelHasComponentsInstances(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, ComponentModel element, System.Xml.XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				{
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer sourceSerializer = serializationContext.Directory.GetSerializer(dorbevo.Modelling.Components.ComponentModelHasComponents.DomainClassId);
					ComponentModelHasComponents createdElement = sourceSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ComponentModelHasComponents;
					if (createdElement != null)
					{
						// The model is set as the link's ComponentModel role before the link's own
						// serializer reads the rest, including the component it points to.
						Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(createdElement, dorbevo.Modelling.Components.ComponentModelHasComponents.ComponentModelDomainRoleId, element);
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer__targetClassDomainClass = serializationContext.Directory.GetSerializer((createdElement.GetDomainClass()).Id);
						serializer__targetClassDomainClass.Read(serializationContext, createdElement, reader);
						continue;
					}
				}
				{
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer sourceSerializer = serializationContext.Directory.GetSerializer(dorbevo.Modelling.Components.Component.DomainClassId);
					Component createdElement = sourceSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Component;
					if (createdElement != null)
					{
						ComponentsDesignerSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(ComponentModelHasComponents));
						// The short form is linked through the Components collection, after the
						// message is reported, so the data is kept despite the warning.
						element.Components.Add(createdElement);
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer__targetClassDomainClass = serializationContext.Directory.GetSerializer((createdElement.GetDomainClass()).Id);
						serializer__targetClassDomainClass.Read(serializationContext, createdElement, reader);
						continue;
					}
				}

				Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
			}
		}
		
		/// <summary>
		/// Attempts to create an instance from the current element (readers current element must be of the proper type to read the new element).
		/// </summary>
		/// <returns>
		/// Null if the current element is not the right element or another instance associated with another element already exists in the store.
		/// </returns>
		/// <exception cref="System.ArgumentNullException"><c>reader</c> or <c>partition</c> are null.</exception>
		/// <exception cref="System.ArgumentException"><c>partition</c> is null.</exception>
		public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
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
			// Null is returned when the context has already failed, when the reader is not on an
			// element, or when the tag matches neither this class nor any concrete descendant.
			Microsoft.VisualStudio.Modeling.ModelElement createdElement = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// The comparison uses the current culture, and the derived-class dictionary uses
				// the same comparer, so both lookups treat tag names alike.
				if (string.Compare(localName, this.XmlTagName, System.StringComparison.CurrentCulture) == 0)
				{
					createdElement = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built the first time a non-matching tag is seen and then reused
					// for the rest of this serializer's life.
					if (this.derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					// Dispatches to the descendant's serializer. For example, a tag registered by
					// a concrete subclass creates that subclass through its own CreateInstance, so
					// the right element type goes into the store.
					if (this.derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						dorbevo.Modelling.Components.ComponentModelSerializer derivedSerializer = serializationContext.Directory.GetSerializer((derivedClass).Id) as dorbevo.Modelling.Components.ComponentModelSerializer;
						createdElement = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return createdElement;
		}

		/// <summary>
		/// Creates a new ComponentModel.
		/// </summary>
		protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Only constructs an empty element in the partition; its properties and children are
			// filled later by Read.
			return new ComponentModel(partition);
		}

		/// <summary>
		/// Maps the XML tag of every concrete descendant of ComponentModel to its domain class.
		/// Abstract classes are left out because no instance of them can be created. Descendants
		/// with no serializer or an empty tag are also left out. Two descendants with the same tag
		/// would make Dictionary.Add throw ArgumentException.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			this.derivedClasses = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(dorbevo.Modelling.Components.ComponentModel.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo descendentDomainClass in allDescendants)
				{
					System.Type implementationClass = descendentDomainClass.ImplementationClass;
					if (!implementationClass.IsAbstract)
					{
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer descendentSerializer = serializationContext.Directory.GetSerializer((descendentDomainClass).Id);
						if (descendentSerializer != null)
						{
							string elementName = descendentSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(elementName))
							{
								this.derivedClasses.Add(elementName, descendentDomainClass);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Attempts to create a Moniker from the current element.
		/// </summary>
		/// <param name="reader">XmlReader to read from.</param>
		/// <param name="sourceRolePlayer">Source RolePlayer that will own the moniker.</param>
		/// <param name="relDomainClassId">The relationship that contains the moniker.</param>
		public override Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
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
			// Follows the same pattern as TryCreateInstance, but matches moniker tags and produces
			// a Moniker, a reference to an element, rather than a new element.
			Microsoft.VisualStudio.Modeling.Moniker createdMoniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if (string.Compare(localName, this.MonikerTagName, System.StringComparison.CurrentCulture) == 0)
				{
					createdMoniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Moniker tags are kept in their own table because they differ from element
					// tags, so the two lookups cannot share one dictionary.
					if (this.derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					if (this.derivedClassMonikers.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						dorbevo.Modelling.Components.ComponentModelSerializer derivedSerializer = serializationContext.Directory.GetSerializer((derivedClass).Id) as dorbevo.Modelling.Components.ComponentModelSerializer;
						// Dispatch goes to the descendant's CreateMonikerInstance, so the moniker
						// records that descendant's own attribute name and tag conventions.
						createdMoniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return createdMoniker;
		}

		/// <summary>
		/// Creates a new Moniker.
		/// </summary>
		/// <param name="reader">XmlReader to read from.</param>
		/// <param name="sourceRolePlayer">Role player which specifies an owner for the new moniker.</param>
		/// <param name="relDomainClassId">The relationship that contains the moniker.</param>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// GetAttribute returns null when the attribute is absent, and that case is handled by
			// the same check as an empty value.
			string monikerString = Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			// Without reference text there is nothing to resolve, so a MissingMoniker message is
			// reported and null is returned; callers must expect null.
			if (string.IsNullOrEmpty(monikerString))
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}

			Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;
			// The relationship serializer turns the text into a Moniker aimed at the
			// ComponentModel domain class in the partition's store, relative to sourceRolePlayer.
			Microsoft.VisualStudio.Modeling.Moniker newMoniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, ComponentModel.DomainClassId, monikerString, partition.Store);
			// Records where the reference was read. Line and column are set only when the reader
			// implements IXmlLineInfo, and otherwise they are left unset.
			newMoniker.Location = serializationContext.Location;

			System.Xml.IXmlLineInfo xmlLineInfo = reader as System.Xml.IXmlLineInfo;
			if (xmlLineInfo != null)
			{
				newMoniker.Line = xmlLineInfo.LineNumber;
				newMoniker.Column = xmlLineInfo.LinePosition;
			}
			return newMoniker;
		}

		/// <summary>
		/// Maps moniker tags of descendants to their domain classes. Unlike the element table,
		/// abstract descendants are not filtered out; a moniker only refers to an element, and
		/// CreateMonikerInstance constructs none.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(dorbevo.Modelling.Components.ComponentModel.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo descendentDomainClass in allDescendants)
				{
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer descendentSerializer = serializationContext.Directory.GetSerializer((descendentDomainClass).Id);
					if (descendentSerializer != null)
					{
						string monikerTagName = descendentSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							this.derivedClassMonikers.Add(monikerTagName, descendentDomainClass);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Write a moniker for the specified model element.
		/// </summary>
		/// <remarks>Using the WritePropertyAsAttribute should be preferred when possible.</remarks>
		public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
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
			// The reference text is computed by the relationship serializer relative to
			// sourceRolePlayer, the same pairing CreateMonikerInstance uses when it turns the text
			// back into a Moniker.
			string monikerAttributeValue = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			// Emits a single empty element whose one attribute carries the reference, which is the
			// shape TryCreateMonikerInstance expects.
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, monikerAttributeValue);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Write the specified model element.
		/// </summary>
		public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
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
			// The namespace-qualified start tag is used only when settings give a non-empty
			// namespace; otherwise the tag is written unqualified.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}
			// If you don't have a valid schemaTargetNamespace attribute and don't use the right tag start method above, 
			// then you won't have the xmlns= namespace declaration. This will mean that all your tag names can be properly qualified.

			if (rootElementSettings != null && rootElementSettings.Version != (System.Version)null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}

			// Attributes must be written before any child content, because XmlWriter accepts
			// attributes only while the start tag is open.
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			if (!serializationContext.Result.Failed)
			{
				// If writing attributes failed, children are left out, but the end tag below is
				// still written so the start tag is closed.
				this.WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes the elements.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The model element.</param>
		/// <param name="writer">The XML writer positioned on the start element.</param>
		/// <remarks>The writer will be positioned on the closing tag or on an empty start tag.</remarks>
		protected override void WriteElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
			// The base writes inherited child elements first, the same order in which ReadElements
			// reads them back.
			base.WriteElements(serializationContext, element, writer);
			ComponentModel typedElement = element as ComponentModel;
			if (!serializationContext.Result.Failed)
			{
				ComponentModelSerializer.WriteChildElements(serializationContext, typedElement, writer);
			}
		}

		private static void WriteChildElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, ComponentModel element, System.Xml.XmlWriter writer)
		{
			{
				// A section is emitted only when it has links, so a model with no comments writes
				// no comments tag; the reader accepts a missing section.
				System.Collections.ObjectModel.ReadOnlyCollection<ComponentModelHasComments> commentLinks = ComponentModelHasComments.GetLinksToComments(element);
				if (!serializationContext.Result.Failed && commentLinks.Count > 0)
				{
					writer.WriteStartElement("comments");
					System.Type expectedType = typeof(ComponentModelHasComments);
					foreach (ComponentModelHasComments link in commentLinks)
					{
						if (serializationContext.Result.Failed)
						{
							break;
						}
						// Links of the exact type are written in short form as the bare Comment,
						// which is the form the reader tries first. Descendant link types go
						// through their own serializer as full relationship elements, which keeps
						// their extra data.
						if (link.GetType() != expectedType)
						{
							Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer((link.GetDomainClass()).Id);
							linkSerializer.Write(serializationContext, link, writer);
						}
						else
						{
							// The short form keeps only the target comment; the link itself is
							// rebuilt on reading by adding the comment to Comments.
							Microsoft.VisualStudio.Modeling.ModelElement targetElement = link.Comment;
							Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer((targetElement.GetDomainClass()).Id);
							targetSerializer.Write(serializationContext, targetElement, writer);
						}
					}
					writer.WriteEndElement();
				}
			}

			{
				// Component links are always written in full form by the link's own serializer,
				// which is the form ReadComponentModelHasComponentsInstances prefers.
				System.Collections.ObjectModel.ReadOnlyCollection<ComponentModelHasComponents> componentLinks = ComponentModelHasComponents.GetLinksToComponents(element);
				if (!serializationContext.Result.Failed && componentLinks.Count > 0)
				{
					writer.WriteStartElement("components");
					foreach (ComponentModelHasComponents link in componentLinks)
					{
						if (serializationContext.Result.Failed)
						{
							break;
						}
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer((link.GetDomainClass()).Id);
						linkSerializer.Write(serializationContext, link, writer);
					}
					writer.WriteEndElement();
				}
			}
		}
		#region Calculating Qualified Names
		/// <summary>
		/// Calculates a fully qualified name for a given element.
		/// </summary>
		/// <param name="directory">Directory containing serializers that can be used for resolving external references.</param>
		/// <param name="element">Element to calculate qualified name for</param>
		/// <returns>Qualified name, i.e. "/LibraryName/ElementName" for the specified element.</returns>
		/// <remarks>This method calls the GetMonikerQualifier method to find the owner for the 
		/// specified element.</remarks>
		/// <exception cref="System.ArgumentNullException"><c>directory</c> or <c>element</c> are null.</exception>
		/// <exception cref="System.ArgumentException"><c>directory</c>, <c>element</c> are not null and <c>element</c> does not implement directory's class.</exception>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if (directory == null)
			{
				throw new System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}
			ComponentModel typedElement = element as ComponentModel;
			// The name is combined with the owner's qualified name, which is computed recursively
			// through the owner's own serializer up the embedding chain.
			string elementName = typedElement.Name;
			string ownerMonikerValue = null;
			Microsoft.VisualStudio.Modeling.ModelElement embeddingElement = Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(typedElement);
			if (embeddingElement != null)
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer embeddingElementSerializer = directory.GetSerializer((embeddingElement.GetDomainClass()).Id);
				ownerMonikerValue = embeddingElementSerializer.CalculateQualifiedName(directory, embeddingElement);
			}

			// Three outcomes are possible. With no owner, or an owner whose value is empty, the
			// result is "/" plus the name. A fully qualified owner value gets "/" and the name
			// appended. Otherwise the result is "/", then the owner value, then "/" and the name.
			// For example, owner "Pkg", which is not fully qualified, and name "Main" give
			// "/Pkg/Main".
			if (string.IsNullOrEmpty(ownerMonikerValue))
			{
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, "/{0}", elementName);
			}
			else if (Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(ownerMonikerValue))
			{
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}/{1}", ownerMonikerValue, elementName);
			}
			else
			{
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, "/{0}/{1}", ownerMonikerValue, elementName);
			}
		}

		/// <summary>
		/// Gets a  value for moniker qualifier for this type of element.
		/// </summary>
		/// <param name="directory">Directory containing serializers that can be used for resolving external references.</param>
		/// <param name="element">Element for which we are finding the qualifier.</param>
		/// <returns>Moniker qualifier as specified in dsl file, which is "/LibraryName" for ComponentModel.</returns>
		/// <remarks>This property returns the moniker of the owner element. This property is useful for implementing CalculateQualifedName method 
		/// for elements that have owners that are not fully qualified (i.e. don't have "/LibraryName")</remarks>
		/// <exception cref="System.ArgumentNullException"><c>directory</c> or <c>element</c> are null.</exception>
		/// <exception cref="System.ArgumentException"><c>directory</c>, <c>element</c> are not null and <c>element</c> does not implement directory's class.</exception>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if (directory == null)
			{
				throw new System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}
			ComponentModel typedElement = element as ComponentModel;
			// Passes the question to the embedding element's serializer. A model with no embedding
			// element ends the chain and yields an empty string.
			Microsoft.VisualStudio.Modeling.ModelElement embeddingElement = Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(typedElement);
			if (embeddingElement != null)
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer embeddingElementSerializer = directory.GetSerializer((embeddingElement.GetDomainClass()).Id);
				return embeddingElementSerializer.GetMonikerQualifier(directory, embeddingElement);
			}
			return string.Empty;
		}
		#endregion
		#endregion
		#region Schema Validation Stub
		/// <summary>
		/// Reads the root element and creates a model from the file. 
		/// This is called from the wrapper serializer and so the type may not be appropriate.
		/// </summary>
		public override void ReadRootElement(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ISchemaResolver schemaResolver)
		{
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new System.ArgumentNullException("reader");
			}
			// The version is checked first, and the body is read only if the context has not
			// failed after the check.
			ComponentModelSerializer.CheckVersion(serializationContext, reader);
			if (serializationContext.Result.Failed == false)
			{
				// Validation is attempted only when a resolver is supplied and the root element
				// carries a namespace; in every other case the plain read at the end runs.
				if (schemaResolver != null)
				{
					string schemaTargetNamespace = reader.NamespaceURI;
					if (!string.IsNullOrEmpty(schemaTargetNamespace))
					{
						System.Collections.Generic.IList<string> schemas = schemaResolver.ResolveSchema(schemaTargetNamespace);
						if (schemas != null && schemas.Count > 0)
						{
							// When several schemas match, the ambiguity is reported and the first
							// one is used anyway.
							if (schemas.Count > 1)
							{
								ComponentsDesignerSerializationBehaviorSerializationMessages.AmbiguousSchema(serializationContext, reader, schemaTargetNamespace, schemas[0]);
							}
							// The schema set shares the reader's NameTable, so names from the
							// schema and from the document are looked up in one table.
							System.Xml.Schema.XmlSchemaSet schemaSet = new System.Xml.Schema.XmlSchemaSet(reader.NameTable);
							schemaSet.Add(schemaTargetNamespace, schemas[0]);
							System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
							// Auto conformance lets the wrapping reader accept a reader already
							// positioned on the root element rather than at the start of a
							// document.
							settings.ConformanceLevel = System.Xml.ConformanceLevel.Auto;
							settings.ValidationType = System.Xml.ValidationType.Schema;
							settings.Schemas = schemaSet;
							ComponentModelSerializer.ComponentsDesignerSerializationBehaviorSchemaValidationCallback callback = new ComponentModelSerializer.ComponentsDesignerSerializationBehaviorSchemaValidationCallback(serializationContext);
							settings.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler(callback.Handler);
							using (System.Xml.XmlReader validationReader = System.Xml.XmlReader.Create(reader, settings))
							{
								// The reader can only be set once it exists, so the callback,
								// created earlier for the handler, receives it here to give
								// positions in its messages.
								callback.Reader = validationReader;
								Read(serializationContext, element, validationReader);
							}
							// Returning here keeps the unvalidated Read below from running a
							// second time on the same input.
							return;
						}
						else
						{
							// With no schema for the namespace, a NoSchema message is reported and
							// the element is read without validation.
							ComponentsDesignerSerializationBehaviorSerializationMessages.NoSchema(serializationContext, reader, schemaTargetNamespace);
						}
					}
				}
				Read(serializationContext, element, reader);
			}
		}

		private static void CheckVersion(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader)
		{
			// A missing dslVersion attribute is accepted silently; only a present value is
			// checked.
			System.Version expectedVersion = new System.Version("1.0.0.0");
			string valueToMatch = reader.GetAttribute("dslVersion");
			if (valueToMatch != null)
			{
				try
				{
					System.Version fileVersion = new System.Version(valueToMatch);
					if (fileVersion != expectedVersion)
					{
						ComponentsDesignerSerializationBehaviorSerializationMessages.VersionMismatch(serializationContext, reader, expectedVersion, fileVersion);
					}
				}
				catch (System.ArgumentException)
				{
					ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(System.Version), valueToMatch);
				}
				catch (System.FormatException)
				{
					ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(System.Version), valueToMatch);
				}
				catch (System.OverflowException)
				{
					ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(System.Version), valueToMatch);
				}
			}
		}

		/// <summary>
		/// Write the specified model element.
		/// </summary>
		public override void WriteRootElement(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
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
			// Supplies the namespace and version for a root element, so a written root carries
			// both the xmlns declaration and a dslVersion attribute.
			Microsoft.VisualStudio.Modeling.RootElementSettings settings = new Microsoft.VisualStudio.Modeling.RootElementSettings();
			settings.SchemaTargetNamespace = "http://www.componentdesigner.example/dsltools/Components";
			// Matches the version CheckVersion expects, so files written here read back with no
			// version mismatch message.
			settings.Version = new System.Version("1.0.0.0");
			this.Write(serializationContext, element, writer, settings);
		}
		#endregion
		/// <summary>
		/// Defines an inlined schema validation callback.
		/// </summary>
		private sealed class ComponentsDesignerSerializationBehaviorSchemaValidationCallback
		{
			/// <summary>
			/// The context receives the messages; Handler does nothing when it is null.
			/// </summary>
			private Microsoft.VisualStudio.Modeling.SerializationContext serializationContext;
			/// <summary>
			/// The reader is passed along with each message to give the position of the error; it
			/// stays null until the Reader setter is called.
			/// </summary>
			private System.Xml.XmlReader reader;

			/// <summary>
			/// Initializes a new instance of the ComponentModelSerializer.ComponentsDesignerSerializationBehaviorSchemaValidationCallback class.
			/// </summary>
			internal ComponentsDesignerSerializationBehaviorSchemaValidationCallback(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext)
			{
				this.serializationContext = serializationContext;
			}

			/// <summary>
			/// Sets the current reader.
			/// </summary>
			internal System.Xml.XmlReader Reader
			{
				[System.Diagnostics.DebuggerStepThrough]
				set { this.reader = value; }
			}

			/// <summary>
			/// Defines the schema validation event handler.
			/// This generates a serialization error for every validation error.
			/// </summary>
			internal void Handler(object sender, System.Xml.Schema.ValidationEventArgs e)
			{
				// Every validation event becomes a SchemaValidationError. e.Severity is not
				// examined, so warnings are reported in the same way as errors.
				if (this.serializationContext != null)
				{
					ComponentsDesignerSerializationBehaviorSerializationMessages.SchemaValidationError(this.serializationContext, this.reader, e.Message);
				}
				return;
			}
		}
	}
}
