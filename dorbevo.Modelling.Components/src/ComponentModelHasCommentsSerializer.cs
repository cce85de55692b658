#define DSLTOOLS

namespace dorbevo.Modelling.Components
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using System.Xml;
	using global::Microsoft.VisualStudio.Modeling;
	using global::Microsoft.VisualStudio.Modeling.Diagrams;
	
	/// <summary>
	/// Serializer class that handles reading in instances of 'ComponentModelHasComments' XML elements and creating new model elements
	/// in the model store.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
		Justification = "Generated code.")]
	public class ComponentModelHasCommentsSerializer : DomainRelationshipXmlSerializer
	{
		/// <summary>
		/// Look-up table from XML tag names to the classes derived from 'ComponentModelHasComments'.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// Look-up table from moniker tag names to the classes derived from 'ComponentModelHasComments'.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region Constructor, XmlTagName property
		/// <summary>
		/// Initializes a new instance of the <see cref="ComponentModelHasCommentsSerializer"/> class.
		/// </summary>
		public ComponentModelHasCommentsSerializer()
			: base()
		{
		}

		/// <summary>
		/// Name of the XML element representing the relationship
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "componentModelHasComments"; }
		}
		#endregion
		#region MonikerTagName, MonikerAttributeName properties
		/// <summary>
		/// Name of the XML element representing the relationship when serialized using a moniker.
		/// </summary>
		/// <remarks>
		/// This relationship does not support monikers.
		/// </remarks>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Name of the XML attribute that identifies the relationship while serializing using a moniker.
		/// </summary>
		/// <remarks>
		/// This relationship does not support monikers.
		/// </remarks>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}
		#endregion
		#region Methods
		#region Read method

		/// <summary>
		/// Reads in the serialized 'ComponentModelHasComments' relationship from the XML file, creates a model element of type 'ComponentModelHasComments'
		/// in the model store and sets its properties.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element being deserialized.</param>
		/// <param name="reader">The 'XmlReader' to read from.</param>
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
			// Attributes can only be read while the reader is still on the relationship's start
			// tag, so this must run before any call that moves the reader into the content.
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// Skip the content if errors were encountered in deserializing properties.
			if (!serializationContext.Result.Failed)
			{
				// An empty tag for the relationship has no target role player and is reported as dangling.
				if (!reader.IsEmptyElement)
				{
					// Moves the reader from the start tag to the first child node, so that
					// ReadTargetRolePlayer starts on the element that should hold the Comment
					// rather than on the relationship tag itself.
					SerializationUtilities.SkipToFirstChild(reader);

					// Deserialize the endpoint of 'ComponentModelHasComments' which is of type 'Comment'.
					this.ReadTargetRolePlayer(serializationContext, element, reader);
					#region Deserializing  children

					// The loop ends at the relationship's end tag (a non-element node), at end of
					// input, or once any error has been recorded. ReadElements reads nothing here,
					// so each pass reports and skips exactly one leftover element, and the reader
					// always advances. For example, a Comment followed by two stray elements gives
					// two UnexpectedXmlElement messages and two passes.
					while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
					{
						// Read the element-serialized properties.
						this.ReadElements(serializationContext, element, reader);

						if (!serializationContext.Result.Failed)
						{
							// Check for unexpected input (that is unhandled by the serializer) and skip it.
							if (!reader.EOF && (reader.NodeType == XmlNodeType.Element))
							{
								ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
								// Skip this element and proceed to next
								SerializationUtilities.Skip(reader);
							}
						}
					}

					#endregion
				}
				else
				{
					// A self-closing relationship tag has no children, so no Comment can be
					// attached. It is reported as dangling, and the link keeps its placeholder
					// role assignments.
					ComponentsDesignerSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ComponentModelHasComments");
				}
			}

			// Calling reader.Skip() ensures that the XmlReader moves to the next sibling and this node is fully read.
			SerializationUtilities.Skip(reader);
		}
		/// <summary>
		/// Reads in the 'Comment' class element that is found as a child element of the 'ComponentModelHasComments' element in the XML file.
		/// Creates a model instance of the class, adds it to its parent and initializes its properties.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element being deserialized.</param>
		/// <param name="reader">The 'XmlReader' to read from.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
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
			// This stays null unless some child element is recognised as a Comment. The check
			// after the loop depends on that to report the link as dangling.
			ModelElement modelElement = null;
			// The serializer registered for Comment creates Comment or one of its derived classes,
			// chosen by the element's tag name. It returns null for a tag it does not recognise.
			DomainClassXmlSerializer endPointSerializer = serializationContext.Directory.GetSerializer(Comment.DomainClassId);
			while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				modelElement = endPointSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (modelElement != null)
				{
					// The target role is filled with the new element before its own Read runs, so
					// the Comment is already linked under its model while its properties and
					// children are read.
					DomainRoleInfo.SetRolePlayer(element as ElementLink, ComponentModelHasComments.CommentDomainRoleId, modelElement);
					// The serializer is looked up again by the created element's actual class, so
					// a derived Comment is read with its own serializer and not the base one.
					DomainClassXmlSerializer classSerializer = serializationContext.Directory.GetSerializer(modelElement.GetDomainClass().Id);
					// Read consumes the whole Comment element. The break keeps only the first
					// recognised Comment; any later elements are left to the caller's loop, which
					// reports them as unexpected.
					classSerializer.Read(serializationContext, modelElement, reader);
					break;
				}
				// Encountered some unexpected element while trying to read target role player, skip it.
				ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				// Skip this element and proceed to next.
				SerializationUtilities.Skip(reader);
			}

			// This is reached with null when the content ended, or reading failed, before any
			// Comment was created.
			if (modelElement == null)
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ComponentModelHasComments");
			}
		}

		/// <summary>
		/// Reads in the properties of the 'ComponentModelHasComments' element that have been stored as attributes of the main XML element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element being deserialized.</param>
		/// <param name="reader">The 'XmlReader' to read from.</param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// This relationship doesn't have any attribute-serialized properties.
		}

		/// <summary>
		/// Reads in the child XML elements that makeup the rest of the serialized data for the 'ComponentModelHasComments' class.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element being deserialized.</param>
		/// <param name="reader">The 'XmlReader' to read from.</param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// This relationship doesn't have any element-serialized properties.
		}

		/// <summary>
		/// Attempts to create instances of 'ComponentModelHasComments' from serialized XML.
		/// </summary>
		/// <remarks>
		/// This method supports polymorphic XML deserialization. So, if the <paramref name="reader"/> points at a serialized 'ComponentModelHasComments' element, it'll create model element of type 'ComponentModelHasComments'. If the <paramref name="reader"/>
		/// points at serialized XML representing a class derived from 'ComponentModelHasComments', then it'll create a model element of the derived type.
		/// </remarks>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">The 'XmlReader' to read from.</param>
		/// <param name="partition"> The partition in which the element should be created.</param>
		/// <returns>Created element or null.</returns>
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

			return this.InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Attempts to create a derived instance of 'ComponentModelHasComments' from serialized XML.
		/// </summary>
		/// <remarks>This method supports polymorphic XML deserialization. Only creates model element of types derived from type 'ComponentModelHasComments'.</remarks>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">The 'XmlReader' to read from.</param>
		/// <param name="partition">The partition in which the element should be created.</param>
		/// <returns>Created element or null.</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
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

			return this.InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement retVal = null;
			// On a failed context, at end of input, or on a non-element node, nothing is created
			// and the caller receives null.
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string readerName = reader.LocalName;
				// The exact tag creates the base relationship. When derivedTypesOnly is true, this
				// branch is bypassed so that only a descendant's tag can produce an instance.
				if (!derivedTypesOnly && string.Compare(readerName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					retVal = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Check if reader points at an element of a derived class.
					if (this.derivedClasses == null)
					{
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					ComponentModelHasCommentsSerializer derivedClassSerializer = null;
					DomainClassInfo derivedClassInfo = null;
					// A tag that matches neither the base nor any registered descendant leaves
					// retVal null, which the caller treats as "not mine".
					if (this.derivedClasses.TryGetValue(readerName, out derivedClassInfo) && derivedClassInfo != null)
					{
						derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ComponentModelHasCommentsSerializer;
						retVal = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return retVal;
		}

		/// <summary>
		/// A method that looks at current position in the <paramref name="reader"/> and creates a instance of the 'ComponentModelHasComments' class.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">The 'XmlReader' to read from.</param>
		/// <param name="partition">Partition in which this new element should reside in the model store.</param>
		/// <returns>Created element.</returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
			Justification = "Generated code.")]
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Both roles start as placeholders because neither end exists yet while the XML is
			// being read. The Comment role is set by ReadTargetRolePlayer once that element has
			// been created.
			return new ComponentModelHasComments(partition, new RoleAssignment[] { RoleAssignment.CreatePlaceholderRoleAssignment(ComponentModelHasComments.ComponentModelDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(ComponentModelHasComments.CommentDomainRoleId) });
		}
		/// <summary>
		/// This method is used for constructing the look-up table so that one can quickly find the serializer
		/// for a 'class' that derives from the 'ComponentModelHasComments' class. This look-up table is mainly useful in case of polymorphic
		/// deserialization.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Add throws if two descendants share an XML tag, so tag names must be unique across
			// the hierarchy. Keys compare with the current culture, matching the comparison used
			// for the base tag.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ComponentModelHasComments.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> derivedClasses = domainClass.AllDescendants;
			if (derivedClasses != null)
			{
				foreach (DomainClassInfo derivedClass in derivedClasses)
				{
					Type implementationType = derivedClass.ImplementationClass;
					// Abstract classes cannot be instantiated, so their tags are never mapped. A
					// tag used only by an abstract descendant is therefore treated as unknown.
					if (!implementationType.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (serializer != null)
						{
							string derivedClassXmlTag = serializer.XmlTagName;
							// Descendants with no XML tag are left out, so an empty element name
							// can never select one.
							if (!string.IsNullOrEmpty(derivedClassXmlTag))
							{
								this.derivedClasses.Add(derivedClassXmlTag, derivedClass);
							}
						}
					}
				}
			}
		}
		#endregion
		#region TryCreateMoniker methods
		/// <summary>
		/// Attempts to create instances of 'ComponentModelHasComments' from serialized XML using a moniker.
		/// </summary>
		/// <remarks>
		/// This method supports polymorphic XML deserialization. So, if the <paramref name="reader"/> points at a serialized 'ComponentModelHasComments' element, it'll create model element of type 'ComponentModelHasComments'. If the <paramref name="reader"/>
		/// points at serialized XML representing a class derived from 'ComponentModelHasComments', then it'll create a model element of the derived type.
		/// </remarks>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">The 'XmlReader' to read from.</param>
		/// <param name="sourceRolePlayer"> Source role player for this relationship.</param>
		/// <param name="relDomainClassId">Domain class Id that is being de-serialized.</param>
		/// <param name="partition"> The partition in which the element should be created.</param>
		/// <returns>Created element.</returns>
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
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string readerName = reader.LocalName;
				// MonikerTagName is empty here and an element's local name is never empty, so this
				// comparison does not match and resolution always falls through to the
				// derived-class table.
				if (string.Compare(readerName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					retVal = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Check if reader points at an element of a derived class
					if (this.derivedClassMonikers == null)
					{
						// Built once and cached, like the tag table. Unlike that table, it does
						// not filter out abstract classes.
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					ComponentModelHasCommentsSerializer derivedClassSerializer = null;
					DomainClassInfo derivedClassInfo = null;
					if (this.derivedClassMonikers.TryGetValue(readerName, out derivedClassInfo) && derivedClassInfo != null)
					{
						derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ComponentModelHasCommentsSerializer;
						retVal = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return retVal;
		}

		/// <summary>
		/// A method that looks at current position in the <paramref name="reader"/> and creates a moniker for this relationship.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">The 'XmlReader' to read from.</param>
		/// <param name="sourceRolePlayer">Source role player for this relationship.</param>
		/// <param name="relDomainClassId">Domain class Id that is being de-serialized.</param>
		/// <param name="partition">Partition in which this new element should reside in the model store.</param>
		/// <returns>Created Moniker.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Throwing here means moniker creation only succeeds through a descendant serializer
			// that overrides this method.
			throw new NotSupportedException();
		}

		/// <summary>
		/// This method is used for constructing the look-up table so that one can quickly find the serializer
		/// for a 'class' that derives from the 'ComponentModelHasComments' class. This look-up table is mainly useful in case of polymorphic
		/// deserialization using a moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext , DomainDataDirectory domainDataDirectory)
		{
			// Add throws on duplicate moniker tags among the descendants, so these tags must also
			// be unique.
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ComponentModelHasComments.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> derivedClasses = domainClass.AllDescendants;
			if (derivedClasses != null)
			{
				foreach (DomainClassInfo derivedClass in derivedClasses)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (serializer != null)
					{
						// Descendants that report an empty moniker tag are left out, so an element
						// name can never select them.
						string derivedClassMonikerTag = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty( derivedClassMonikerTag))
						{
							this.derivedClassMonikers.Add(derivedClassMonikerTag, derivedClass);
						}
					}
				}
			}
		}
		#endregion
		#region Write methods

		#region WriteMoniker method (monikers not currently supported)

		/// <summary>
		/// Reports that a moniker cannot be written for this relationship.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element whose moniker should be serialized.</param>
		/// <param name="writer"><see cref="XmlWriter"/> to write to.</param>
		/// <param name="sourceRolePlayer">Source role player for this relationship.</param>
		/// <param name="relSerializer">The relationship serializer.</param>
		[SuppressMessage("Microsoft.Globalization", "CA1303:Microsoft.Globalization:DoNotPassLiteralsAsLocalizedParameters", MessageId = "dorbevo.Modelling.Components.ComponentsDesignerSerializationBehaviorSerializationMessages.CannotMonikerizeElement(Microsoft.VisualStudio.Modeling.SerializationContext,System.String)",
			Justification = "'ComponentModelHasComments' is the name of model element. Model element names are not localizable.")]
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// A message is added to the context and nothing is written; the writer's position is
			// left unchanged.
			ComponentsDesignerSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ComponentModelHasComments");
		}
		#endregion

		#region Write method

		/// <summary>
		/// Caution: This method is currently not supported. It serializes given model element 
		///          as an XML element (with all its properties serialized as XML attributes or XML sub-elements).
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element being serialized. should always be an instance of 'ComponentModelHasComments'.</param>
		/// <param name="writer">The 'XmlWriter' to be used to serialize the properties.</param>
		/// <param name="rootElementSettings">Identifies how this element fits in the root element being serialized. Stores the current serialization state.</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
			Justification = "Complexity is determined by the hierarchy being serialized")]
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
				// Any attempt to save this relationship throws. Only loading through Read is
				// supported.
				throw new NotSupportedException();
		}

		/// <summary>
		/// Serializes properties of the 'ComponentModelHasComments' class as XML attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element being serialized.</param>
		/// <param name="writer">'XmlWriter' being used for serialization.</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// This relationship doesn't have any attribute-serialized properties.
		}

		/// <summary>
		/// Serializes properties of the 'ComponentModelHasComments' class as XML elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element being serialized.</param>
		/// <param name="writer">'XmlWriter' being used for serialization.</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// This relationship doesn't have any elements-serialized properties.
		}
		#endregion
		#endregion

		#region CalculateQualifiedName and GetMonikerQualifier method


		/// <summary>
		/// Calculates the qualified name for any element -- based on the source role player of the relationship.
		/// </summary>
		/// <param name="directory">Domain Xml serializer directory that helps find model-specific serializer.</param>
		/// <param name="element">Element whose qualified name is being calculated.</param>
		/// <returns>Qualified name of the element.</returns>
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

			// The link has no name of its own, so it borrows the qualified name of its source
			// ComponentModel.
			ComponentModelHasComments link = element as ComponentModelHasComments;
			ModelElement fromRole = link.ComponentModel;
			if (fromRole != null)
			{
				DomainClassXmlSerializer sourceSerializer = directory.GetSerializer(fromRole.GetDomainClass().Id);
				return sourceSerializer.CalculateQualifiedName(directory, fromRole);
			}
			// A link whose ComponentModel role is not set gets an empty qualified name.
			return string.Empty;
		}

		/// <summary>
		/// Asks the source of the relationship for its moniker qualifier and returns it.
		/// </summary>
		/// <param name="directory">Domain XML serializer directory that knows how to access serializer for a specific Domain type.</param>
		/// <param name="element">The ModelElement that has the relationship with a source.</param>
		/// <returns>Qualifier for a moniker of this relationship.</returns>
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

			ComponentModelHasComments link = element as ComponentModelHasComments;
			ModelElement fromRole = link.ComponentModel;
			if (fromRole != null)
			{
				// The qualifier comes from the ComponentModel's own serializer, so the link always
				// shares its source's qualifier.
				DomainClassXmlSerializer sourceSerializer = directory.GetSerializer(fromRole.GetDomainClass().Id);
				return sourceSerializer.GetMonikerQualifier(directory, fromRole);
			}
			// A link whose ComponentModel role is not set gets an empty qualifier.
			return string.Empty;
		}
		#endregion
		#endregion
		#region Properties

		/// <summary>
		/// Determines whether the id of this relationship is serialized.
		/// </summary>
		public override bool SerializesId
		{
			// No id is written or expected for the link, so nothing else in the file can refer to
			// this relationship by id.
			get { return false; }
		}

		/// <summary>
		/// Determines whether this relationship when serialized using a moniker
		///			uses the full format of the ModelElement.
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{
				// False means a moniker for this relationship would use the short form, which
				// holds the target reference only.
				return false;
			}
		}
		#endregion
	}
}
