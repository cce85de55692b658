namespace dorbevo.Modelling.ClassDiagrams
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Globalization;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;

	/// <summary>
	/// Serializer for domain class <see cref="ModelClass"/>.
	/// </summary>
	/// <remarks>
	/// This class handles inheritance.
	/// The primary purpose of this class is to create/serialize/deserialize instances of <see cref="ModelClass"/>(and all derived classes)
	/// When dealing with monikers, this serializer will handle the deserialization of any serialized moniker (MonikerTagName) element.
	/// This class will handle this moniker if the tag name matches exactly, otherwise it will try and find an appropriate handler based upon the XML element name.
	/// </remarks>
	public class ModelClassSerializer : ModelTypeSerializer
	{
		#region Fields

		/// <summary>
		/// A lookup of xml tag name against domain class info for all concrete derived classes.
		/// This lookup is initialised upon first use.
		/// </summary>
		/// <remarks>We need this as we will be deserialising a specialisation when used as the target of a relationship. Also we need it to access the domain metadata info.</remarks>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// A lookup of moniker tag name against domain class info for all derived classes.
		/// This lookup is initialised upon first use.
		/// </summary>
		/// <remarks>We need this as we will be deserialising a specialisation when used as the target of a relationship. Also we need it to access the domain metadata info.</remarks>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ModelClassSerializer"/> class.
		/// </summary>
		public ModelClassSerializer()
		{
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Gets the XML tag name.
		/// </summary>
		/// <value>The XML tag name.</value>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return "ModelClass"; }
		}

		/// <summary>
		/// Gets the moniker XML tag name.
		/// </summary>
		/// <value>The moniker XML tag name.</value>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return "ModelClassMoniker"; }
		}

		/// <summary>
		/// Gets the name of the moniker attribute.
		/// </summary>
		/// <value>The name of the moniker attribute.</value>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return "Name"; }
		}

		#endregion Properties

		#region Read Methods

		/// <summary>
		/// Reads the specified element from the specified XML reader.
		/// </summary>
		/// <param name="serializationContext">Serialization context for this serialization.</param>
		/// <param name="element">Element to be read into.</param>
		/// <param name="reader">Reader used to read data.</param>
		public override void Read(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, XmlReader reader)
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

			this.ReadPropertiesFromAttributes(serializationContext, element, reader);

			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				// Each pass hands the element to ReadElements; anything still positioned on an
				// element afterwards was not claimed by base or derived readers, so it is reported
				// and skipped rather than aborting the whole read.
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

			// This final skip moves the reader past the end tag of this element (or past the empty
			// element), leaving the caller positioned on the following sibling.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Read the properties members connected to the element or links of the current type.
		/// </summary>
		/// <param name="serializationContext">Serialization context for this serialization.</param>
		/// <param name="element">Element to read the properties as attributes from.</param>
		/// <param name="reader">Xml reader.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Read base class properties
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			var instance = element as ModelClass;
			// Read attribute values into their corresponding properties
			if (!serializationContext.Result.Failed)
			{
				string value = reader.GetAttribute("Kind");
				if (value != null)
				{
					string typedPropertyValue;
					if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(value), out typedPropertyValue))
					{
						instance.Kind = typedPropertyValue;
					}
					else
					{
						ClassDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "Kind", typeof(System.String), value);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string value = reader.GetAttribute("IsAbstract");
				if (value != null)
				{
					InheritanceModifier typedPropertyValue;
					if (SerializationUtilities.TryGetValue<InheritanceModifier>(SerializationUtilities.UnescapeXmlString(value), out typedPropertyValue))
					{
						instance.IsAbstract = typedPropertyValue;
					}
					else
					{
						ClassDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "IsAbstract", typeof(InheritanceModifier), value);
					}
				}
			}
		}

		/// <summary>
		/// Read child elements
		/// </summary>
		/// <param name="serializationContext">Serialization context for this serialization.</param>
		/// <param name="element">Element to which the child element belongs.</param>
		/// <param name="reader">Xml reader.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);

			var instance = element as ModelClass;
			// Read child elements
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				ModelClassSerializer.ReadChildElements(serializationContext, instance, reader);
			}
		}

		/// <summary>
		/// Read child elements (not link elements)
		/// </summary>
		/// <param name="serializationContext">Serialization context for this serialization.</param>
		/// <param name="element">Element to be read into.</param>
		/// <param name="reader">Reader used to read data.</param>
		private static void ReadChildElements(SerializationContext serializationContext, ModelClass element, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				switch (reader.LocalName)
				{
					case "AssociationTargets":
						if (reader.IsEmptyElement)
						{
							SerializationUtilities.Skip(reader);
						}
						else
						{
							SerializationUtilities.SkipToFirstChild(reader);
							ModelClassSerializer.ReadAssociationInstances(serializationContext, element, reader);
							SerializationUtilities.Skip(reader);
						}
						break;
					case "Attributes":
						if (reader.IsEmptyElement)
						{
							SerializationUtilities.Skip(reader);
						}
						else
						{
							SerializationUtilities.SkipToFirstChild(reader);
							ModelClassSerializer.ReadClassHasAttributesInstances(serializationContext, element, reader);
							SerializationUtilities.Skip(reader);
						}
						break;
					case "Operations":
						if (reader.IsEmptyElement)
						{
							SerializationUtilities.Skip(reader);
						}
						else
						{
							SerializationUtilities.SkipToFirstChild(reader);
							ModelClassSerializer.ReadClassHasOperationsInstances(serializationContext, element, reader);
							SerializationUtilities.Skip(reader);
						}
						break;
					// The tag name "Subtacls" must match the name written by WriteChildElements
					// exactly; renaming one side alone would make saved subclass links unreadable.
					case "Subtacls":
						if (reader.IsEmptyElement)
						{
							SerializationUtilities.Skip(reader);
						}
						else
						{
							SerializationUtilities.SkipToFirstChild(reader);
							ModelClassSerializer.ReadGeneralizationInstances(serializationContext, element, reader);
							SerializationUtilities.Skip(reader);
						}
						break;
					// An unrecognised child tag ends this loop without consuming it, so the caller
					// in Read can report it as unexpected and skip it.
					default: return;
				}
			}
		}

		/// <summary>
		/// Read AssociationInstances.
		/// </summary>
		/// <param name="serializationContext">Serialization context for this serialization.</param>
		/// <param name="element">Element to be read into.</param>
		/// <param name="reader">Reader used to read data.</param>
		private static void ReadAssociationInstances(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::dorbevo.Modelling.ClassDiagrams.ModelClass element, global::System.Xml.XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element)) 
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer domainClassSerializer = serializationContext.Directory.GetSerializer(global::dorbevo.Modelling.ClassDiagrams.Association.DomainClassId);
				// Association children are expected in full form: the link element itself, whose
				// serializer reads the target reference from inside it.
				global::dorbevo.Modelling.ClassDiagrams.Association instance = domainClassSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as global::dorbevo.Modelling.ClassDiagrams.Association;
				if (instance != null) 
				{
					// The owning class is set as source before the link serializer reads, so the
					// link already has its source role player while its contents are read.
					global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(instance, global::dorbevo.Modelling.ClassDiagrams.Association.SourceDomainRoleId, element);
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(instance.GetDomainClass().Id);
					serializer.Read(serializationContext, instance, reader);
				}
				else 
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer modelClassSerializer = serializationContext.Directory.GetSerializer(global::dorbevo.Modelling.ClassDiagrams.ModelClass.DomainClassId);
					// A bare ModelClass moniker in place of a link element is still accepted: a
					// warning is logged and a link is created to the moniker, which resolves the
					// target later.
					global::Microsoft.VisualStudio.Modeling.Moniker monikerInstance = modelClassSerializer.TryCreateMonikerInstance(serializationContext, reader, element, global::dorbevo.Modelling.ClassDiagrams.Association.DomainClassId, element.Partition);
					if (monikerInstance != null) 
					{
						global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(global::dorbevo.Modelling.ClassDiagrams.Association));
						// The constructed link registers itself in the partition, so the result
						// does not need to be kept.
						new global::dorbevo.Modelling.ClassDiagrams.Association(element.Partition, new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.ClassDiagrams.Association.SourceDomainRoleId, element), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.ClassDiagrams.Association.TargetDomainRoleId, monikerInstance));
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
					else 
					{
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		/// <summary>
		/// Read ClassHasAttributesInstances.
		/// </summary>
		/// <param name="serializationContext">Serialization context for this serialization.</param>
		/// <param name="element">Element to be read into.</param>
		/// <param name="reader">Reader used to read data.</param>
		private static void ReadClassHasAttributesInstances(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::dorbevo.Modelling.ClassDiagrams.ModelClass element, global::System.Xml.XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element)) 
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer domainClassSerializer = serializationContext.Directory.GetSerializer(global::dorbevo.Modelling.ClassDiagrams.ModelAttribute.DomainClassId);
				// Attributes are expected in short form: the embedded ModelAttribute element
				// directly, with the ClassHasAttributes link created implicitly by adding it to
				// the collection.
				global::dorbevo.Modelling.ClassDiagrams.ModelAttribute directInstance = domainClassSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as global::dorbevo.Modelling.ClassDiagrams.ModelAttribute;
				if (directInstance != null) 
				{
					// The attribute is added before it is read so it is already embedded when its
					// own serializer runs, for example when qualified names are calculated.
					element.Attributes.Add(directInstance);
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer attributeSerializer = serializationContext.Directory.GetSerializer(directInstance.GetDomainClass().Id);
					attributeSerializer.Read(serializationContext, directInstance, reader);
				}
				else 
				{
					global::System.Type shortFormRelationshipType = typeof(global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes);
					global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer domainRelSerializer = serializationContext.Directory.GetSerializer(global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes.DomainClassId) as global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;
					global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes linkInstance = domainRelSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes;
					if (linkInstance != null) 
					{
						// Only a derived link type is allowed in full form; a plain
						// ClassHasAttributes written as a link element is still loaded but warned
						// about, because the writer would emit the short form for it.
						if (linkInstance.GetType() == shortFormRelationshipType) 
						{
							global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes));
						}
						global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(linkInstance, global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes.ModelClassDomainRoleId, element);
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(linkInstance.GetDomainClass().Id);
						linkSerializer.Read(serializationContext, linkInstance, reader);
					}
					else 
					{
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		/// <summary>
		/// Read ClassHasOperationsInstances.
		/// </summary>
		/// <param name="serializationContext">Serialization context for this serialization.</param>
		/// <param name="element">Element to be read into.</param>
		/// <param name="reader">Reader used to read data.</param>
		private static void ReadClassHasOperationsInstances(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::dorbevo.Modelling.ClassDiagrams.ModelClass element, global::System.Xml.XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element)) 
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer domainClassSerializer = serializationContext.Directory.GetSerializer(global::dorbevo.Modelling.ClassDiagrams.ClassOperation.DomainClassId);
				global::dorbevo.Modelling.ClassDiagrams.ClassOperation directInstance = domainClassSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as global::dorbevo.Modelling.ClassDiagrams.ClassOperation;
				if (directInstance != null) 
				{
					element.Operations.Add(directInstance);
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer operationSerializer = serializationContext.Directory.GetSerializer(directInstance.GetDomainClass().Id);
					operationSerializer.Read(serializationContext, directInstance, reader);
				}
				else 
				{
					global::System.Type shortFormRelationshipType = typeof(global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations);
					global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer domainRelSerializer = serializationContext.Directory.GetSerializer(global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations.DomainClassId) as global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;
					global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations linkInstance = domainRelSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations;
					if (linkInstance != null) 
					{
						// As with attributes, a plain ClassHasOperations found as a full link
						// element is loaded but warned about, since the writer only emits derived
						// link types in full form.
						if (linkInstance.GetType() == shortFormRelationshipType) 
						{
							global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations));
						}
						global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(linkInstance, global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations.ModelClassDomainRoleId, element);
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(linkInstance.GetDomainClass().Id);
						linkSerializer.Read(serializationContext, linkInstance, reader);
					}
					else 
					{
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		/// <summary>
		/// Read GeneralizationInstances.
		/// </summary>
		/// <param name="serializationContext">Serialization context for this serialization.</param>
		/// <param name="element">Element to be read into.</param>
		/// <param name="reader">Reader used to read data.</param>
		private static void ReadGeneralizationInstances(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::dorbevo.Modelling.ClassDiagrams.ModelClass element, global::System.Xml.XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element)) 
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer domainClassSerializer = serializationContext.Directory.GetSerializer(global::dorbevo.Modelling.ClassDiagrams.Generalization.DomainClassId);
				// Subclass links are read in full form with this class as superclass; the subclass
				// end comes from the reference inside the link element.
				global::dorbevo.Modelling.ClassDiagrams.Generalization instance = domainClassSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as global::dorbevo.Modelling.ClassDiagrams.Generalization;
				if (instance != null) 
				{
					global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(instance, global::dorbevo.Modelling.ClassDiagrams.Generalization.SuperclassDomainRoleId, element);
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(instance.GetDomainClass().Id);
					serializer.Read(serializationContext, instance, reader);
				}
				else 
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer modelClassSerializer = serializationContext.Directory.GetSerializer(global::dorbevo.Modelling.ClassDiagrams.ModelClass.DomainClassId);
					// A bare moniker here is taken as the subclass itself, producing a
					// Generalization with this class as superclass and the moniker as subclass.
					global::Microsoft.VisualStudio.Modeling.Moniker monikerInstance = modelClassSerializer.TryCreateMonikerInstance(serializationContext, reader, element, global::dorbevo.Modelling.ClassDiagrams.Generalization.DomainClassId, element.Partition);
					if (monikerInstance != null) 
					{
						global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(global::dorbevo.Modelling.ClassDiagrams.Generalization));
						new global::dorbevo.Modelling.ClassDiagrams.Generalization(element.Partition, new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.ClassDiagrams.Generalization.SuperclassDomainRoleId, element), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.ClassDiagrams.Generalization.SubclassDomainRoleId, monikerInstance));
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
					else 
					{
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		#endregion Read Methods

		#region Instance Creation Methods

		/// <summary>
		/// Attempts to create an new element instance. This method is used when the element was being
		/// created based on XML element. This is used to handle derived classes.
		/// </summary>
		/// <param name="serializationContext">Serialization context for this serialization.</param>
		/// <param name="reader">Reader used to read data.</param>
		/// <param name="partition">Partition for the new element.</param>
		/// <returns>The created element or null.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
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

			Microsoft.VisualStudio.Modeling.ModelElement createdElement = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element))
			{
				string localName = reader.LocalName;
				// An exact, culture-aware match on the own tag creates a plain ModelClass; any
				// other tag is tried against the derived-class table, and null is returned when
				// neither matches.
				if (string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// The tag is this class's own tag name.
					createdElement = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Build the lookup of derived class tag names on first use.
					if (this.derivedClasses == null)
					{
						// The table is cached on this serializer instance, so derived classes
						// registered later in the same directory are not picked up.
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					// Look up the tag among the derived classes and let their serializer create the element.
					DomainClassInfo domainClass = null;
					if (this.derivedClasses.TryGetValue(localName, out domainClass) && domainClass != null)
					{
						// This cast assumes every derived class serializer derives from
						// ModelClassSerializer, since CreateInstance is protected and can only be
						// reached that way.
						var derivedClassSerializer = serializationContext.Directory.GetSerializer(domainClass.Id) as ModelClassSerializer;
						createdElement = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return createdElement;
		}

		/// <summary>
		/// Create instance of this class. This is only called by TryCreateInstance.
		/// </summary>
		/// <param name="serializationContext">Serialization context for this serialization.</param>
		/// <param name="reader">Reader used to read data.</param>
		/// <param name="partition">Partition.</param>
		/// <returns>Created element or null if error.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new ModelClass(partition);
		}

		#endregion Instance Creation Methods

		#region TryCreate Moniker Methods

		/// <summary>
		/// Constructs a Lookup table of tag type names vs domain class info for all derived classes (using the generated code class and dtd tag names).
		/// Required to be able to work out what type of element to deserialise from xml.
		/// </summary>
		/// <remarks>This will only get called once</remarks>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Calculate descendents (only need to to once) and construct a lookup for tagname -> domain class info which we can cache
			// We are about to do a lot of string comparisons so we will use a culture-sensitive string compare
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(global::dorbevo.Modelling.ClassDiagrams.ModelClass.DomainClassId);
			// Only concrete descendants are of interest; the descendants collection could be null.
			var descendants = domainClassInfo.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo descendant in descendants)
				{
					Type implementationClass = descendant.ImplementationClass;
					// Abstract descendants are left out because no instance of them can be created
					// from a tag.
					if (!implementationClass.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
						if (serializer != null)
						{
							string tagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(tagName))
							{
								// Dictionary.Add throws if two descendants report the same tag
								// name, so tag names must be unique across the hierarchy.
								this.derivedClasses.Add(tagName, descendant);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Attempts to create (Read) a moniker from XML. If the tag name is not this class's moniker tag name,
		/// the moniker tag names of the derived classes are looked up and the matching serializer creates the moniker.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">Reader used to read data.</param>
		/// <param name="sourceRolePlayer">Source role player.</param>
		/// <param name="relDomainClassId">Relationship domain class id.</param>
		/// <param name="partition">New element partition.</param>
		/// <returns>The created moniker or null.</returns>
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

			// Process the input XML and create a moniker
			Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string localName = reader.LocalName;
				// Monikers of the base tag are built here; moniker tags of derived classes,
				// including abstract ones, go through the lookup, and unknown tags give null.
				if (string.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					// The tag is this class's own moniker tag name: ModelClassMoniker
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Build the lookup of derived class moniker tag names on first use.
					if (this.derivedClassMonikers == null)
					{
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					// Look up the tag among the derived classes and let their serializer create the moniker.
					DomainClassInfo domainClass = null;
					if (this.derivedClassMonikers.TryGetValue(localName, out domainClass) && domainClass != null)
					{
						var derivedClassSerializer = serializationContext.Directory.GetSerializer(domainClass.Id) as ModelClassSerializer;
						moniker = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return moniker;
		}

		/// <summary>
		/// Create instance of a moniker. This is only called by TryCreateMonikerInstance.
		/// The moniker name is read from the moniker attribute and resolved through the serializer of the relationship.
		/// </summary>
		/// <param name="serializationContext">Serialization context for this serialization.</param>
		/// <param name="reader">Reader used to read data.</param>
		/// <param name="sourceRolePlayer">Source role player.</param>
		/// <param name="relDomainClassId">Relationship domain class id.</param>
		/// <param name="partition">New element partition.</param>
		/// <returns>Created element or null if error.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Monikers aren't like elements or relationships, a model moniker should always have an encoded moniker within the xml
			// However, lets be robust and handle what will be either an error in the dsl and/or dtd or an old version of dorbevo.Modelling.ClassDiagrams
			string monikerName = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			// A missing or empty Name attribute is reported and yields no moniker, so the caller
			// skips the element instead of linking to nothing.
			if (string.IsNullOrEmpty(monikerName))
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			else
			{
				// We will need to determine the type of relationship - use the serializer to determine this.
				var domainRelSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
				// The relationship serializer turns the name into a moniker for a ModelClass;
				// resolution to an actual element happens later.
				Moniker moniker = domainRelSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, ModelClass.DomainClassId, monikerName, partition.Store);
				// Location, line and column are recorded so that a moniker that cannot be resolved
				// can be reported at its place in the file.
				moniker.Location = serializationContext.Location;
				IXmlLineInfo lineInfo = reader as IXmlLineInfo;
				if (lineInfo != null)
				{
					moniker.Line = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}
				return moniker;
			}
		}

		/// <summary>
		/// Constructs a Lookup table of tag type monikers vs domain class info for all derived classes (using the generated code class and dtd tag names).
		/// Required to be able to work out what type moniker information to deserialise from xml.
		/// </summary>
		/// <remarks>This will only get called once</remarks>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Calculate descendents (only need to to once) and construct a lookup for tagname -> domain class info which we can cache
			// We are about to do a lot of string comparisons so we will use a culture-sensitive string compare
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(global::dorbevo.Modelling.ClassDiagrams.ModelClass.DomainClassId);
			// The descendants collection could be null.
			var descendants = domainClassInfo.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo descendant in descendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
					if (serializer != null)
					{
						string tagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tagName))
						{
							// Unlike the element table, abstract descendants are kept here because
							// a reference may name any subtype; duplicate moniker tag names would
							// make Add throw.
							this.derivedClassMonikers.Add(tagName, descendant);
						}
					}
				}
			}
		}

		#endregion // TryCreate Moniker Methods

		#region Output Methods

		/// <summary>
		/// Write the moniker of the current element to the specified XML writer.
		/// </summary>
		/// <param name="serializationContext">Serialization context for this serialization.</param>
		/// <param name="element">Element to serialize.</param>
		/// <param name="writer">Xml writer.</param>
		/// <param name="sourceRolePlayer">Source Role Player.</param>
		/// <param name="relSerializer">Serializer for relationship.</param>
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

			// Serialize this element as a reference by serializing the moniker and return
			string monikerRef = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			writer.WriteStartElement(this.MonikerTagName);
			// The reference text comes from the relationship serializer, so the form of the Name
			// attribute is decided by the relationship and must match what MonikerizeReference
			// accepts on reading.
			writer.WriteAttributeString(this.MonikerAttributeName, monikerRef);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes the specified element to the specified XML writer.
		/// </summary>
		/// <param name="serializationContext">Serialization context for this serialization.</param>
		/// <param name="element">Element to serialize.</param>
		/// <param name="writer">Xml writer.</param>
		/// <param name="rootElementSettings">Settings if this is root element, null if not root element.</param>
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

			// The target namespace is only written on the root element; nested elements inherit it
			// from the XML context.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}

			if ((rootElementSettings != null) && (rootElementSettings.Version != null))
			{
				// ToString(4) always writes all four version parts, for example 1.0.0.0.
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}

			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}

		/// <summary>
		/// Write the properties members connected to the element or links of the current type.
		/// </summary>
		/// <param name="serializationContext">Serialization context for this serialization.</param>
		/// <param name="element">Element to write the properties as attributes from.</param>
		/// <param name="writer">Xml writer.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// Write base class properties
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			var instance = element as ModelClass;

			// Write properties that are implemented as attributes
			if (!serializationContext.Result.Failed)
			{
				var propertyValue = instance.Kind;
				if (!serializationContext.Result.Failed && (propertyValue != null))
				{
					// An empty Kind is left out unless default values are requested; a null Kind
					// is never written, and on reading a missing attribute leaves Kind unchanged.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || String.CompareOrdinal(propertyValue, string.Empty) != 0)
					{
						writer.WriteAttributeString("Kind", propertyValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				var propertyValue = instance.IsAbstract;
				string propertyValueString = SerializationUtilities.GetString<InheritanceModifier>(serializationContext, propertyValue);
				if (!serializationContext.Result.Failed)
				{
					// IsAbstract is left out when its string is "None", unless default values are
					// requested, which keeps files short when the value is the default.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || String.CompareOrdinal(propertyValueString, "None") != 0)
					{
						writer.WriteAttributeString("IsAbstract", propertyValueString);
					}
				}
			}
		}

		/// <summary>
		/// Write child elements
		/// </summary>
		/// <param name="serializationContext">Serialization context for this serialization.</param>
		/// <param name="element">Element to which the child element belongs.</param>
		/// <param name="writer">Xml writer.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);

			var instance = element as ModelClass;

			// Write child elements
			if (!serializationContext.Result.Failed)
			{
				ModelClassSerializer.WriteChildElements(serializationContext, instance, writer);
			}
		}

		/// <summary>
		/// Write child elements (not link elements)
		/// </summary>
		/// <param name="serializationContext">Serialization context for this serialization.</param>
		/// <param name="element">Element to which the child element belongs.</param>
		/// <param name="writer">Xml writer.</param>
		private static void WriteChildElements(SerializationContext serializationContext, ModelClass element, XmlWriter writer)
		{
			{
				ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.Association> links = Association.GetLinksToTargets(element);
				// No wrapper element is written for an empty collection, and the reader accepts
				// its absence.
				if (!serializationContext.Result.Failed && (links.Count > 0))
				{
					writer.WriteStartElement("AssociationTargets");
					foreach (global::dorbevo.Modelling.ClassDiagrams.Association childElement in links)
					{
						if (serializationContext.Result.Failed)
						{
							break;
						}
						var serializer = serializationContext.Directory.GetSerializer(childElement.GetDomainClass().Id);
						serializer.Write(serializationContext, childElement, writer);
					}
					writer.WriteEndElement();
				}
			}
			{
				ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes> links = ClassHasAttributes.GetLinksToAttributes(element);
				if (!serializationContext.Result.Failed && (links.Count > 0))
				{
					writer.WriteStartElement("Attributes");
					Type shortFormRelationshipType = typeof(global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes);
					foreach (global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes linkElement in links)
					{
						if (serializationContext.Result.Failed)
						{
							break;
						}
						// Derived link types are written as full link elements so their own
						// properties are kept; plain links write only the embedded attribute,
						// which the reader turns back into a link.
						if (linkElement.GetType() != shortFormRelationshipType)
						{
							DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(linkElement.GetDomainClass().Id);
							linkSerializer.Write(serializationContext, linkElement, writer);
							
						}
						else
						{
							ModelElement childElement = linkElement.Attribute;
							var serializer = serializationContext.Directory.GetSerializer(childElement.GetDomainClass().Id);
							serializer.Write(serializationContext, childElement, writer);
						}
					}
					writer.WriteEndElement();
				}
			}
			{
				ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations> links = ClassHasOperations.GetLinksToOperations(element);
				if (!serializationContext.Result.Failed && (links.Count > 0))
				{
					writer.WriteStartElement("Operations");
					Type shortFormRelationshipType = typeof(global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations);
					foreach (global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations linkElement in links)
					{
						if (serializationContext.Result.Failed)
						{
							break;
						}
						// The same short/full rule as for attributes applies to operations, and
						// the reader relies on it.
						if (linkElement.GetType() != shortFormRelationshipType)
						{
							DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(linkElement.GetDomainClass().Id);
							linkSerializer.Write(serializationContext, linkElement, writer);
							
						}
						else
						{
							ModelElement childElement = linkElement.Operation;
							var serializer = serializationContext.Directory.GetSerializer(childElement.GetDomainClass().Id);
							serializer.Write(serializationContext, childElement, writer);
						}
					}
					writer.WriteEndElement();
				}
			}
			{
				ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.Generalization> links = Generalization.GetLinksToSubtacls(element);
				if (!serializationContext.Result.Failed && (links.Count > 0))
				{
					writer.WriteStartElement("Subtacls");
					// Generalizations are written in full form, each by the serializer of its own
					// domain class, so subtypes of Generalization keep their properties.
					foreach (global::dorbevo.Modelling.ClassDiagrams.Generalization childElement in links)
					{
						if (serializationContext.Result.Failed)
						{
							break;
						}
						var serializer = serializationContext.Directory.GetSerializer(childElement.GetDomainClass().Id);
						serializer.Write(serializationContext, childElement, writer);
					}
					writer.WriteEndElement();
				}
			}
		}

		#endregion Output Methods

		#region Lookup Methods

		/// <summary>
		/// Calculates the fully qualified name of the specified element from the qualified name of its embedding element and its own name.
		/// </summary>
		/// <param name="directory">Serializer directory</param>
		/// <param name="element">Element to calculate the qualified name for.</param>
		/// <returns>The fully qualified name of the element.</returns>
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

			var domInstance = element as ModelClass;

			string instName = domInstance.Name;

			// Work out the containing elements fully qualified name.
			string containerName = null;
			// The qualified name is built recursively from the embedding chain; an element with no
			// container becomes "/Name".
			var container = DomainClassInfo.FindEmbeddingElement(domInstance);
			if (container != null)
			{
				var containerSerializer = directory.GetSerializer(container.GetDomainClass().Id);
				containerName = containerSerializer.CalculateQualifiedName(directory, container);
			}

			if (string.IsNullOrEmpty(containerName))
			{
				// With no container name the result is "/Name", for example "/Customer".
				return string.Format(CultureInfo.CurrentCulture, "/{0}", instName);
			}
			else if (SimpleMonikerResolver.IsFullyQualified(containerName))
			{
				// A container name already fully qualified is used as it is, for example
				// "/Model/Pkg" and "Customer" give "/Model/Pkg/Customer".
				return string.Format(CultureInfo.CurrentCulture, "{0}/{1}", containerName, instName);
			}
			else
			{
				// A container name that is not fully qualified gets a leading slash, for example
				// "Pkg" and "Customer" give "/Pkg/Customer".
				return string.Format(CultureInfo.CurrentCulture, "/{0}/{1}", containerName, instName);
			}
		}

		/// <summary>
		/// Gets moniker qualifier to use when serializing moniker in this context. The qualifier is
		/// taken from the embedding element.
		/// </summary>
		/// <param name="directory">Serializer directory</param>
		/// <param name="element">Element to get qualifier for.</param>
		/// <returns>Moniker qualifier to use when serializing moniker.</returns>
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

			var domainClassInstance = element as ModelClass;
			// The qualifier is passed down from the nearest embedding element, and an element with
			// no container gets the empty string.
			var embeddingElement = DomainClassInfo.FindEmbeddingElement(domainClassInstance);
			if (embeddingElement != null)
			{
				var containerSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				return containerSerializer.GetMonikerQualifier(directory, embeddingElement);
			}
			return string.Empty;
		}

		#endregion Lookup Methods
	}
}
