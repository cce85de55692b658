namespace dorbevo.Modelling.ClassDiagrams
{
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics;
	using System.Xml;
	
	/// <summary>
	///  Implements base XML serializer for ClassDiagrams.ModelRootHasTypes relationship.
	/// </summary>
	// Domain Class ClassDiagrams.ModelRootHasTypes (Custom Implementation)
	public class ModelRootHasTypesSerializer : DomainRelationshipXmlSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// The default constructor for the ModelRootHasTypesSerializer class.
		/// </summary>
		public ModelRootHasTypesSerializer()
		{}

		#region InvariantInfo

		/// <summary>
		/// Xml tag name for this element (unprefixed).
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "ModelRootHasTypes"; }
		}

		/// <summary>
		/// Moniker tag name for this relationship (unprefixed).
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return String.Empty; }
		}

		/// <summary>
		/// Moniker attribute name for this relationship (unprefixed).
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return String.Empty; }
		}

		#endregion // InvariantInfo
	
		#region Read
		/// <summary>
		/// Reads one MLRelationship element associated with a domain relationship in ClassDiagrams.
		/// Element can be deserialized in one of two forms: 'full form' and 'abbreviated form.'
		/// Assumed that Stream has been positioned at start tag of next element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.  Failure to read the element can be reported to the SerializationResult instance included in the context.</param>
		/// <param name="element">Where to place deserialized representation of element</param>
		/// <param name="reader">XmlReader positioned on element to deserialize.</param>
		/// <remarks>Reader is required by contract to be positioned on an element.  Otherwise, throws exception.  (This method will never call Read() on the XmlReader.)</remarks>
		/// <pre>serializationContext != null && element != null && reader != null && reader not at EOF</pre>
		/// <exception cref="ArgumentNullException">Thrown if any parameter is null reference.</exception>
		/// <exception cref="SerializationException">Thrown if XmlReader state is inconsistent with method contract.</exception>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if(serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if(element == null)
				throw new ArgumentNullException("element");
			if(reader == null)
				throw new ArgumentNullException("reader");

			// Deserialize properties stored as XML attributes
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Deserialize elements from XML sub-elements (Full Form Elements)
			if(serializationContext.Result.Failed == false)
			{
				// Only a non-empty element has children to step into; SkipToFirstChild must not be
				// called on a self-closing element.
				if(reader.IsEmptyElement == false)
				{
					SerializationUtilities.SkipToFirstChild(reader);

					// Element Children
					this.ReadTargetRolePlayer(serializationContext, element, reader);
					// After the single target role player has been read, any further child
					// elements are handed to ReadElements; a derived serializer that consumes
					// nothing leaves the reader on the same element, so the check below reports it
					// and skips it to keep the loop moving.
					while(serializationContext.Result.Failed == false && reader.EOF == false && reader.NodeType == XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						if(serializationContext.Result.Failed == false && reader.EOF == false && reader.NodeType == XmlNodeType.Element)
						{
							ClassDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// An empty element carries no target role player, so the link cannot be
					// completed and is reported instead of being read.
					ClassDiagramsSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ModelRootHasTypes");
				}
			}

			// Because the implementation of the Read methods control the XmlReader
			// externally, some Read implementations will leave the XmlReader on the
			// current element.  It is expected that all Read implementations will
			// either explicitly or implicitly Skip() over the element
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Called from Read(SerializationContext, ModelElement, XmlReader).
		/// Does NOT advance the XmlReader past the original extent of the XML element.
		/// </summary>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if(serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if(element == null)
				throw new ArgumentNullException("element");
			if(reader == null)
				throw new ArgumentNullException("reader");

			ModelElement targetRolePlayer = null;
			DomainClassXmlSerializer typeSerializer = serializationContext.Directory.GetSerializer(ModelType.DomainClassId);

			while(serializationContext.Result.Failed == false && reader.EOF == false && reader.NodeType == XmlNodeType.Element)
			{
				// TryCreateInstance only creates the element and never advances the reader, so an
				// element it cannot recognise must be skipped below or this loop would spin on the
				// same node.
				targetRolePlayer = typeSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if(targetRolePlayer != null)
				{
					// The target role is bound before the type's own Read runs, so the link
					// already points at the new type while its properties and children are loaded.
					DomainRoleInfo.SetRolePlayer(element as ElementLink, ModelRootHasTypes.TypeDomainRoleId, targetRolePlayer);

					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
					serializer.Read(serializationContext, targetRolePlayer, reader);
					// Only the first recognised child becomes the target; any later children are
					// left for the loop in Read.
					break;
				}
				else
				{
					ClassDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
				}
			}
			// Reached when the children hold no element the type serializer can create, or when a
			// failure stopped the loop; the link is then reported as dangling, but it is still
			// kept in the partition.
			if(targetRolePlayer == null)
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ModelRootHasTypes");
			}
		}

		/// <summary>
		/// Called from Read(SerializationContext, ModelElement, XmlReader).
		/// Must be overridden by derived classes serializing ModelRootHasTypes to do read-in of properties.
		/// Does NOT advance the XmlReader past the original extent of the XmlElement.
		/// </summary>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{}

		/// <summary>
		/// Called from Read(SerializationContext, ModelElement, XmlReader).
		/// Must be overridden by derived classes serializing ModelRootHasTypes to do read-in of nested elements.
		/// Does NOT advance the XmlReader past the original extent of the XmlElement.
		/// </summary>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{}

		/// <summary>
		/// Creates ModelRootHasTypes instance in partition from XmlReader.  Leaves reader positioned after target XML element.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="reader">XmlReader positioned on element to deserialize.</param>
		/// <param name="partition">Partition in which new instance should reside.</param>
		/// <returns>null if can't deserialize in this form.</returns>
		/// <remarks>
		/// Reader is required by contract to be positioned on an element.  Otherwise, throws exception.
		/// (This method will never call Read() on the XmlReader.)
		/// </remarks>
		/// <pre>serializationContext != null && reader != null && partition != null && reader not at EOF</pre>
		/// <exception cref="ArgumentNullException">Thrown if any parameter is null reference.</exception>
		/// <exception cref="SerializationException">Thrown if XmlReader state is inconsistent with method contract.</exception>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (partition == null)
				throw new ArgumentNullException("partition");
			
			// SPECIAL CASE:
			//		We are asked for an instance of a relationship type that is
			//		the super type of a number of serializable types.
			//		We need to deserialize instances if any of the super types.
			return this.InternalTryCreateInstance(serializationContext, reader, partition, false);
		}
		
		
		/// <overloads>Convenience methods to read in XML for element without requiring DomainClassXmlSerializer instance.</overloads>
		/// <summary>
		/// Tells the caller whether this serializer has derived serializers and if it does, then
		/// tries to create an instance of the derived serializer. Calls TryCreateInstance() method to do 
		/// the actual work. Additionally specifies only derived classes of the serializer should be created.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader positioned on element to deserialize.</param>
		/// <param name="partition">Partition in which new instance should reside.</param>
		/// <returns>returns any new relationship instance if the placeholder argument instance is indeed a suitable placeholder instance.</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (partition == null)
				throw new ArgumentNullException("partition");

			return (InternalTryCreateInstance(serializationContext, reader, partition, true)) as ElementLink;
		}

		/// <summary>
		/// Creates ModelRootHasTypes instance in partition from XmlReader.  Leaves reader positioned after target XML element.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="reader">XmlReader positioned on element to deserialize.</param>
		/// <param name="partition">Partition in which new instance should reside.</param>
		/// <param name="derivedTypesOnly">if true, only deserializes instances of relationship classes that are derived from this type.</param>
		/// <returns>null if can't deserialize in this form.</returns>
		/// <remarks>
		/// Reader is required by contract to be positioned on an element.  Otherwise, throws exception.
		/// (This method will never call Read() on the XmlReader.)
		/// </remarks>
		/// <pre>serializationContext != null && reader != null && partition != null && reader not at EOF</pre>
		/// <exception cref="ArgumentNullException">Thrown if any parameter is null reference.</exception>
		/// <exception cref="SerializationException">Thrown if XmlReader state is inconsistent with method contract.</exception>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement element = null;
			if(serializationContext.Result.Failed == false && reader.EOF == false && reader.NodeType == XmlNodeType.Element)
			{
				string xmlTagName = reader.LocalName;

				// The base tag is matched only when derived types are not asked for;
				// TryCreateDerivedInstance passes true, so it never returns a plain
				// ModelRootHasTypes.
				if(derivedTypesOnly == false && String.Compare(xmlTagName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The tag lookup is built once on first use and reused for the life of this
					// serializer, so classes added to the domain directory later are not seen.
					if(this.derivedClasses == null)
					{
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo derivedClassInfo = null;
					// An unknown tag yields null rather than an error, leaving the caller to
					// report or skip the element.
					if(this.derivedClasses.TryGetValue(xmlTagName, out derivedClassInfo) == true && derivedClassInfo != null)
					{
						// The serializer registered for a descendant class is assumed to derive
						// from this one; if it does not, the cast yields null and the next call
						// throws.
						ModelRootHasTypesSerializer derivedSerializer = (serializationContext.Directory.GetSerializer(derivedClassInfo.Id)) as ModelRootHasTypesSerializer;
						element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return element;
		}

		/// <summary>
		/// Invokes the default constructor for the serialized class, if one exists;
		/// otherwise uses Activator.CreateInstance to invoke an inaccessible default
		/// constructor.  
		/// [If the serialized class does not have a default constructor, the
		/// generated Serializer class should override this method to construct an
		/// instance of the target class using the non-default constructor.]
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader positioned on element to deserialize.</param>
		/// <param name="partition">Partition in which new instance should reside.</param>
		/// <returns>An instance of the serialized class.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Both roles start as placeholders: the model root is bound by the enclosing reader
			// and the type by ReadTargetRolePlayer, so the link exists before either end is known.
			RoleAssignment[] roleAssignments = new RoleAssignment[]
				{
					RoleAssignment.CreatePlaceholderRoleAssignment(ModelRootHasTypes.ModelRootDomainRoleId),
					RoleAssignment.CreatePlaceholderRoleAssignment(ModelRootHasTypes.TypeDomainRoleId)
				};

			// Create instance
			return new ModelRootHasTypes(partition, roleAssignments);
		}

		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Tags are compared with the current culture, matching the comparison in
			// InternalTryCreateInstance, so lookup results can depend on the machine's culture
			// settings.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(ModelRootHasTypes.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> derivedDomainClasses = domainClassInfo.AllDescendants;
				
			if(derivedDomainClasses != null)
			{
				foreach(DomainClassInfo classInfo in derivedDomainClasses)
				{
					Type classType = classInfo.ImplementationClass;
					// Abstract descendants cannot be instantiated, so they are never offered as
					// creation targets.
					if (classType.IsAbstract == false)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(classInfo.Id);
						if(serializer != null)
						{
							string xmlTagName = serializer.XmlTagName;
							if (string.IsNullOrEmpty(xmlTagName) == false)
							{
								// Add throws if two descendant serializers report the same tag
								// name; each concrete descendant needs a distinct tag.
								this.derivedClasses.Add(xmlTagName, classInfo);
							}
						}
					}
				}
			}
		}
		#endregion // Read
		
		#region TryCreateMonikerInstance
		/// <summary>
		/// This method sees if its a serializable relationship before trying to deserialize an associated domain moniker. If it is not a serializable relationship, it gets its associated derived class domain rel serializer and tries to deserialize the associated domain moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="reader">XmlReader positioned on element to deserialize.</param>
		/// <param name="sourceRolePlayer">Source role player instance.</param>
		/// <param name="relDomainClassId">Relationship ID.</param>
		/// <param name="partition">Partition in which new instance should reside - the partition where the associated direct or derived instance was created </param>
		/// <returns>Relationship monikers created using domain serializers</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");
			if (partition == null)
				throw new ArgumentNullException("partition");

			Moniker moniker = null;
			if (serializationContext.Result.Failed == false && reader.EOF == false && reader.NodeType == XmlNodeType.Element)
			{
				string xmlTagName = reader.LocalName;
				// MonikerTagName is empty here, and an element's local name is never empty, so
				// this branch is not taken for the base class and lookup falls through to
				// descendants.
				if (String.Compare(xmlTagName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (this.derivedClassMonikers == null)
					{
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo derivedClassInfo = null;
					if (this.derivedClassMonikers.TryGetValue(xmlTagName, out derivedClassInfo) == true && derivedClassInfo != null)
					{
						ModelRootHasTypesSerializer derivedSerializer = (serializationContext.Directory.GetSerializer(derivedClassInfo.Id)) as ModelRootHasTypesSerializer;
						moniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Method to create relationship monikers. This method is called by the framework by the derived relationship serializers for which 
		/// they need to create monikers - ( usually when the parent is not serializable, but the child is, in the relationship).
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader positioned on element to deserialize.</param>
		/// <param name="sourceRolePlayer">Source role player instance.</param>
		/// <param name="relDomainClassId">Relationship ID.</param>
		/// <param name="partition">Partition in which new instance should reside - the partition where the associated direct or derived instance was created </param>
		/// <returns>Relationship monikers created using domain serializers</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Base ModelRootHasTypes class serializer can never be used to CreateMonikers - only derived serializer will be used to
			// Create Monikers.
			throw new NotSupportedException();
		}

		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Unlike the creation table, abstract descendants are included here, since only the
			// moniker tag name decides membership.
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(ModelRootHasTypes.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> derivedDomainClasses = domainClassInfo.AllDescendants;

			if (derivedDomainClasses != null)
			{
				foreach (DomainClassInfo classInfo in derivedDomainClasses)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(classInfo.Id);
					if (serializer != null)
					{
						string xmlTagName = serializer.MonikerTagName;
						if (string.IsNullOrEmpty(xmlTagName) == false)
						{
							// As with the creation table, duplicate moniker tag names among
							// descendants make Add throw.
							this.derivedClassMonikers.Add(xmlTagName, classInfo);
						}
					}
				}
			}
		}
		#endregion // TryCreateMonikerInstance
		
		#region Write
		/// <summary>
		/// Called by base serializer in WriteMoniker when instance of this type is not serialized
		/// in its entirety at the point where it is referenced from another context.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Monikers are not supported for this link; the attempt is reported to the
			// serialization result instead of writing anything.
			ClassDiagramsSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ModelRootHasTypes");
		}

		/// <summary>
		/// Serializes an instance of a relationship with associated roles to XmlWriter.
		/// There is no standalone serialization right now.
		/// </summary>
		/// <remarks>
		/// Writer is required by contract to be positioned in a position where deserializer will be able to know how
		/// to construct new relationship with participants.  Otherwise, throws exception.
		/// Using this serializer to Write relationship instances is not supported because it doesn't make sense in the
		/// context of domain model serialization.  </remarks>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Called from Write(SerializationContext, ModelElement, XmlWriter, RootElementSettings).
		/// Must be overridden by derived classes writing ModelRootHasTypes instances to do write-out of persistent properties.
		/// </summary>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{}

		/// <summary>
		/// Called from Write(SerializationContext, ModelElement, XmlWriter, RootElementSettings).
		/// Must be overridden by derived classes writing ModelRootHasTypes instances to do write-out of properties not suitable for Attributes.
		/// </summary>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{}

		#endregion // Write

		#region Monikers
		/// <summary>
		/// Returns an Xmlqualified name for the element.
		/// In particular is used when a relationship cannot refer to its related elements
		/// by moniker, the name of the target element is returned.
		/// </summary>
		/// <param name="directory">The serializer directory to use.</param>
		/// <param name="element">The target element</param>
		/// <returns>The name of the target element.</returns>
		/// <remarks>The returned string has a syntax of '&lt;<i>Prefix</i>:&gt;&lt;<i>QualifiedName</i>&gt;' where the prefix will be missing if the name belongs to
		/// the main model namespace.
		/// </remarks>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
				throw new ArgumentNullException("directory");
			if (element == null)
				throw new ArgumentNullException("element");

			// The cast assumes the element is a ModelRootHasTypes; any other element makes
			// elementLink null and the next line throws.
			ModelRootHasTypes elementLink = element as ModelRootHasTypes;
			ModelElement modelRoot = elementLink.ModelRoot;
			// The qualified name is taken from the model root end of the link; with no root bound
			// the name is empty.
			if (modelRoot != null)
			{
				DomainClassXmlSerializer modelRootSerializer = directory.GetSerializer(modelRoot.GetDomainClass().Id);
				return modelRootSerializer.CalculateQualifiedName(directory, modelRoot);
			}
			return string.Empty;
		}

		/// <summary>
		/// Returns the namespace qualifier for the element.
		/// </summary>
		/// <returns>
		/// <list type="table">
		/// <item><term><u>Value</u></term><description><u>Description.</u></description></item>
		/// <item><term>string.Empty</term><description>The element is in the main 'root' namespace, and its members are not qualified with a namespace prefix in a document.</description></item>
		/// <item><term>String</term><description>Returns a string that is used to qualify Xml element names with a namespace prefix.</description></item>
		/// </list>
		/// </returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
				throw new ArgumentNullException("directory");
			if (element == null)
				throw new ArgumentNullException("element");

			ModelRootHasTypes elementLink = element as ModelRootHasTypes;
			ModelElement modelRoot = elementLink.ModelRoot;
			// The qualifier likewise comes from the root's serializer, and is empty when no root
			// is bound.
			if (modelRoot != null)
			{
				DomainClassXmlSerializer modelRootSerializer = directory.GetSerializer(modelRoot.GetDomainClass().Id);
				return modelRootSerializer.GetMonikerQualifier(directory, modelRoot);
			}
			return string.Empty;
		}

		/// <summary>
		/// Indicates whether the serializer should serialize an identifier for the relationship.
		/// MLRelationships do not need an identifier since they can be uniquely addressed 
		/// by moniker (i.e., serialized root object).
		/// </summary>
		public override bool SerializesId
		{ 
			// No identifier is written or expected for this link.
			get { return false; }
		}

		/// <summary>
		/// Indicates whether the serializer generates ModelRootHasTypes instances using the 'full form' or 'abbreviated form.'
		/// </summary>
		/// <returns>true if serializer generates instances using full form.</returns>
		public override bool UsesFullForm
		{
			// Abbreviated form is reported, so the framework does not expect this serializer to
			// write a full-form element.
			get { return false; }
		}
		#endregion // Monikers
	}
	// End ClassDiagrams.ModelRootHasTypes (Custom Implementation)

}
