using System;
using System.Collections.Generic;
using System.IO;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Xml;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.ClassDiagrams
{
	/// <summary>
	/// Serializer for the ModelRootHasComments relationship.
	/// </summary>
	public class ModelRootHasCommentsSerializer : DomainRelationshipXmlSerializer
	{
		#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public ModelRootHasCommentsSerializer()
		{
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Return the tag name of the serialized element.
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This tag name is matched with the current culture when reading, both for the
				// base link and as the key in a derived serializer's lookup table.
				return "ModelRootHasComments";
			}
		}

		/// <summary>
		/// Return the tag name for a moniker if an element can be serialized
		/// ad a moniker; otherwise, return string.Empty to indicate that
		/// an element may not be serialized as a moniker.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Empty marks that this link can never be written as a moniker;
				// TryCreateMonikerInstance then only finds monikers through derived serializers.
				return string.Empty;
			}
		}

		/// <summary>
		/// Return the name of the attribute holding the unique (per domain) identifier id.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Read from the XmlReader and fill in the content of prereallocated ModelElement.
		/// </summary>
		public override void Read(SerializationContext serializationContext 
			, ModelElement element 
			, System.Xml.XmlReader reader)
		{
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (element == null) throw new ArgumentNullException("element");
			if (reader == null) throw new ArgumentNullException("reader");
			
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					// The first child must be the comment; the target role player is read before
					// any elements of the relationship itself.
					SerializationUtilities.SkipToFirstChild(reader);
					
					// Target roleplayer of link
					ReadTargetRolePlayer(serializationContext, element, reader);
					

					// elements for the domain class itself follow
					while ((!serializationContext.Result.Failed) && (!reader.EOF) && reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						ReadElements( serializationContext, element, reader);
						// Anything left is not expected, report it
						if ((!serializationContext.Result.Failed) && (!reader.EOF) && reader.NodeType == System.Xml.XmlNodeType.Element)
						{
							ClassDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// An empty element cannot hold the comment, so the link has no target role
					// player; this is reported and no comment gets attached.
					ClassDiagramsSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, XmlTagName);
				}
			}
				
			// Always runs, even after a failure or an empty element, so the reader is left past
			// this relationship's end tag and the caller's read loop resumes at the next sibling
			// rather than inside this element.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Read in the target roleplayer. This method
		/// tries to create an instance of appropriate type based on
		/// the xml tag name.
		/// </summary>
		/// <remarks>
		/// If you have overriden TryCreateInstance to create special 
		/// instance of element, make sure that you also override this method.
		/// </remarks>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (element == null) throw new ArgumentNullException("element");
			if (reader == null) throw new ArgumentNullException("reader");
			
			ModelElement targetRolePlayer = null;
			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Comment.DomainClassId);
			while ((!serializationContext.Result.Failed) && (!reader.EOF) && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// Returns null when the tag is not a comment or a known derived comment type, so
				// unknown leading elements are skipped one at a time until a comment is found.
				targetRolePlayer = serializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (targetRolePlayer != null)
				{
					// Set the role player
					DomainRoleInfo.SetRolePlayer(element as ElementLink, ModelRootHasComments.CommentDomainRoleId, targetRolePlayer);
					// Fill in the instance
					DomainClassXmlSerializer deserializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
					deserializer.Read(serializationContext, targetRolePlayer, reader);
					// Only the first matching element becomes the role player; any later siblings
					// are left to the loop in Read, which reports them as unexpected.
					break; // We expect only one target player
				}
				else
				{
					ClassDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
				}
			}
			// Also reached when the loop ends on a failed result, end of file or a non-element
			// node, so a missing comment is always reported as a dangling relationship.
			if ( targetRolePlayer == null)
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, XmlTagName);
			}
		}

		/// <summary>
		/// Read properties from the attributes of the XmlReader
		/// </summary>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			//No properties set from attributes by default
		}

		/// <summary>
		/// Read from properties and roles from sub elements of reader
		/// </summary>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			//No properties or roles are read from xml elements by default
		}

		/// <summary>
		/// Try to create an instance of the element or relationship.
		/// This method must only be implemented if the serializer can create
		/// both base and derived instances; otherwise the standard handler 
		/// works fine. 
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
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
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Try to create an instance of a derived class for this element or relationship.
		/// </summary>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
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
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		/// <summary>
		/// Internal method which creates instances of the element or one of
		/// its derived classes.
		/// </summary>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement element = null;
			if (!serializationContext.Result.Failed && (!reader.EOF) && (reader.NodeType == System.Xml.XmlNodeType.Element))
			{
				string localName = reader.LocalName ;
				// Matching the own tag name creates the base link; with derivedTypesOnly set, this
				// branch is skipped so only a subclass tag can produce an instance.
				if (!derivedTypesOnly && string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built lazily once and then reused for this serializer instance;
					// it reflects the descendants present on the first call.
					if (this.derivedClasses == null)
					{
						// This method is called even when the element name does not match
						// We will create the look up table on this first call.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					
					DomainClassInfo derivedClass = null;
					// A tag found here is assumed to belong to a serializer derived from this one;
					// the as cast gives null otherwise and the following call would then throw.
					if (derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						ModelRootHasCommentsSerializer deserializer = 
							serializationContext.Directory.GetSerializer(derivedClass.Id) as ModelRootHasCommentsSerializer;
						element = deserializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}
		
		/// <summary>
		/// Create a new element of the appropriate kind for this serializer.
		/// This method is only meant for internal use.
		/// This method must only be implemented if the serializer can create
		/// both base and derived instances; otherwise the standard handler 
		/// works fine.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			// Both ends start as placeholders because the comment is not read yet;
			// ReadTargetRolePlayer later puts the real comment in the comment role.
			RoleAssignment[] roleAssignments = new RoleAssignment[2];
			roleAssignments[0] = RoleAssignment.CreatePlaceholderRoleAssignment(ModelRootHasComments.ModelRootDomainRoleId);
			roleAssignments[1] = RoleAssignment.CreatePlaceholderRoleAssignment(ModelRootHasComments.CommentDomainRoleId);
			return new ModelRootHasComments(partition, roleAssignments);
		}

		/// <summary>
		/// Go through the derived class infos and populate the derivedClasses table for all nonabstract class
		/// infos with the proper xml tag names
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Keys are compared with the current culture, the same comparison
			// InternalTryCreateInstance uses for its own tag name.
			derivedClasses = new Dictionary<string,DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(ModelRootHasComments.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = classInfo.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo descendant in allDescendants)
				{
					// Ignore abstract classes -- they cannot be reserialized.
					System.Type domainClassImplementationType = descendant.ImplementationClass;
					// Abstract classes cannot be instantiated on load, so they get no entry.
					if (!domainClassImplementationType.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
						if (serializer != null)
						{
							string tagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(tagName))
							{
								// Add throws if two descendant serializers report the same tag
								// name.
								derivedClasses.Add(tagName, descendant);
							}
						}
					}
				}
			}
		}
				
		/// <summary>
		/// Try to create an instance of a moniker.
		/// </summary>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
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
			if (!serializationContext.Result.Failed && (!reader.EOF) && (reader.NodeType == System.Xml.XmlNodeType.Element))
			{
				string localName = reader.LocalName;
				// MonikerTagName is empty here, so only an element with an empty local name could
				// match; otherwise the derived-moniker table decides.
				if (string.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (this.derivedClassMonikers == null)
					{
						// This method is called even when the element name does not match
						// We will create the look up table on this first call.
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					
					DomainClassInfo derivedClass = null;
					if (derivedClassMonikers.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						ModelRootHasCommentsSerializer deserializer = 
							serializationContext.Directory.GetSerializer(derivedClass.Id) as ModelRootHasCommentsSerializer;
						moniker = deserializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}
	
		/// <summary>
		/// Create a moniker of the appropriate kind for this serializer.
		/// This method is only meant for internal use.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// This relationship has no moniker form, so creating one is refused outright.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Go through the derived class infos and populate the derivedClasses table for all nonabstract class
		/// infos with the proper xml tag names
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Unlike the element table, abstract descendants are kept, since only the moniker tag
			// name matters; duplicate moniker tag names make Add throw.
			derivedClassMonikers = new Dictionary<string,DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(ModelRootHasComments.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = classInfo.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo descendant in allDescendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
					if (serializer != null)
					{
						string monikerTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							// Only descendants whose serializer reports a non-empty moniker tag
							// name can be found by TryCreateMonikerInstance.
							derivedClassMonikers.Add(monikerTagName, descendant);
						}
					}
				}
			}
		}		

		/// <summary>
		/// This relationship cannot be serialized as a moniker; reports that to the serialization context.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Nothing is written; the failure is recorded in the serialization context instead of
			// thrown, so the save can report it.
			ClassDiagramsSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, this.XmlTagName);
		}

		/// <summary>
		/// Writing the relationship on its own is not supported.
		/// </summary>
		public override void Write(SerializationContext serializationContext, 
			ModelElement element, 
			System.Xml.XmlWriter writer,
			RootElementSettings rootElementSettings)
		{
			//This write method is not supported for relationships.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Write properties as attributes
		/// </summary>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			//do nothing
		}

		/// <summary>
		/// Write sub-elements of element
		/// </summary>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			//do nothing
		}

		/// <summary>
		/// CalculateQualifiedName is used by the Moniker Map to determine
		/// whether or not the Moniker Map can provide a moniker qualifier for
		/// a specified target. If qualifier is not specified, this override
		/// is used to examine the target element to determine the
		/// reference qualifier.
		/// </summary>
		/// <param name="directory">The directory used for serialization</param>
		/// <param name="element">The target element</param>
		/// <returns>The reference qualifier to be added to the moniker map</returns>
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
			// The link is qualified by its model root; an element that is not a
			// ModelRootHasComments makes the as cast null and the next line throw.
			ModelRootHasComments elementToSerialize = element as ModelRootHasComments;
			ModelElement source = elementToSerialize.ModelRoot;
			if (source != null)
			{

				// The serializer for the root's own domain class computes the name, so a derived
				// root type keeps its own qualification rules.
				DomainClassXmlSerializer serializer = directory.GetSerializer(source.GetDomainClass().Id);
				return serializer.CalculateQualifiedName(directory, source);
			}
			// A link with no model root yet has no qualifier, shown by the empty string.
			return string.Empty;
		}

		/// <summary>
		/// GetMonikerQualifier is used when creating the target of a moniker.
		/// Currently the serializer creates a ModelQualifiedReference object
		/// to use as the target of a moniker. This method allows an element to
		/// specify that it should use a ModelQualifiedReference.
		/// </summary>
		/// <param name="directory">The directory used to serialize the data.</param>
		/// <param name="element">The target element of the moniker.</param>
		/// <returns>If a base element does not override CreateMonikerTarget(),
		/// it must return a non-empty string here.</returns>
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
			ModelRootHasComments elementToSerialize = element as ModelRootHasComments;
			// As in CalculateQualifiedName, the qualifier comes from the model root, and a link
			// without a root gives the empty string.
			ModelElement source = elementToSerialize.ModelRoot;
			if (source != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(source.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, source);
			}
			return string.Empty;
		}

		/// <summary>
		/// Returns true if this serializer should store link instance GUIDs,
		/// false otherwise. A return value of false indicates the instance
		/// information is unnecessary because a moniker can always be used
		/// to refer to this SerializableElement.
		/// </summary>
		public override bool SerializesId
		{
			get
			{
				// No link id is written, so a reloaded link gets a new identity.
				return false;
			}
		}

		/// <summary>
		/// If UsesFullForm is True, a ModelElement will be created during
		/// deserialization, and the deserializer will clean up PlaceholderElements
		/// that it created on the first pass.
		/// </summary>
		/// <value>True or false.</value>
		public override bool UsesFullForm
		{
			get
			{
				// False means the relationship is read in its short form, with the comment nested
				// directly under the link element.
				return false;
			}
		}

		#endregion

		#region Private members

		/// <summary>
		/// Maps an XML tag name to a non-abstract derived link class; null until the first lookup
		/// builds it.
		/// </summary>
		Dictionary<string,DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps a moniker tag name to a derived link class; null until the first moniker lookup
		/// builds it.
		/// </summary>
		Dictionary<string,DomainClassInfo> derivedClassMonikers;

		#endregion

	}
}
