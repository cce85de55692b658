using System;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Modeling.Diagrams;
using dorbevo.Common;
using Common = dorbevo.Common;
using dorbevo.Modelling.ActivityDiagram;

namespace dorbevo.Modelling.ActivityDiagram
{
	#region ActorHasFlowElements relationship serializer

	/// <summary>
	/// Provides serialization and deserialization for ActorHasFlowElements instances.
	/// </summary>
	public class ActorHasFlowElementsSerializer : DomainRelationshipXmlSerializer
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the ActorHasFlowElementsSerializer class.
		/// </summary>
		public ActorHasFlowElementsSerializer()
		{
		}

		#endregion

		#region Serializer properties.

		/// <summary>
		/// Gets the XML tag name to use in the archive file.
		/// </summary>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "actorHasFlowElements";
			}
		}
		/// <summary>
		/// Gets the XML tag name to use in a moniker reference to this element.
		/// </summary>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return String.Empty;
			}
		}

		/// <summary>
		/// Gets the XML attribute name for moniker references to this element.
		/// </summary>
		public override string MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return String.Empty;
			}
		}

		/// <summary>
		/// The dictionary of xml tag names to derived domain classes.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// The dictionary of moniker tag names to derived domain classes.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#endregion

		#region Read method.
		/// <summary>
		/// Deserializes an instance of the ActorHasFlowElements relationship.
		/// </summary>
		/// <param name="serializationContext">Serialization information, including where errors should be recorded.</param>
		/// <param name="element">The models element.</param>
		/// <param name="reader">The XML reader used to extract attributes and child elements.</param>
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

			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Attribute reading may record a failure in the context; once Result.Failed is set no
			// child elements are read, but the final Skip still runs so the reader always leaves
			// this element.
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					// The target role player must be the first child element; anything read by
					// ReadElements only comes after it.
					SerializationUtilities.SkipToFirstChild(reader);
					ReadTargetRolePlayer(serializationContext, element, reader);
					// Each pass gives ReadElements a chance to consume a child; if it leaves the
					// reader on an element it did not recognise, that element is reported and
					// skipped so the loop always advances and cannot spin on the same node.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							ActivitySerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// An empty tag means the relationship has no FlowElement child, so the link
					// would have no target; this is reported as a dangling relationship rather
					// than thrown.
					ActivitySerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ActorHasFlowElements");
				}
			}
			// Always runs, on success, failure or an empty tag, so the caller's reader ends
			// positioned past this relationship's element and can continue with the next sibling.
			SerializationUtilities.Skip(reader);
		}
		
		/// <summary>
		/// Implements read of the child role target element(s).
		/// </summary>
		/// <param name="serializationContext">Serialization information, including where errors should be recorded.</param>
		/// <param name="element">The models element.</param>
		/// <param name="reader">The XML reader used to extract attributes and child elements.</param>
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
			
			ModelElement roleTarget = null;
			DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(FlowElement.DomainClassId);
			// Children are tried in document order until one can be created as a FlowElement or
			// one of its descendants; unrecognised elements before it are reported and skipped.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				roleTarget = targetSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				
				if (roleTarget != null)
				{
					// The FlowElement role is set before the target is read, so the link is
					// connected even if reading the target's own content later fails.
					DomainRoleInfo.SetRolePlayer(element as ElementLink, ActorHasFlowElements.FlowElementDomainRoleId, roleTarget);
					
					// The serializer is looked up by the created instance's actual domain class,
					// not FlowElement, so subtype properties and children are read by the
					// subtype's serializer.
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(roleTarget.GetDomainClass().Id);
					serializer.Read(serializationContext, roleTarget, reader);
					// Only one target is accepted; any further child elements are left for the
					// Read loop, where they go to ReadElements or are reported as unexpected.
					break;
				}
				else
				{
					ActivitySerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
				}
			}
			
			// Reached when no child could be created as a FlowElement, including when the loop
			// stopped on a failed context or end of input.
			if (roleTarget == null)
			{
				ActivitySerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ActorHasFlowElements");
			}
		}

		/// <summary>
		/// Implementes deserialization of attributes into properties.
		/// </summary>
		/// <param name="serializationContext">Serialization information, including where errors should be recorded.</param>
		/// <param name="element">The models element.</param>
		/// <param name="reader">The XML reader used to extract attributes and child elements.</param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}

		/// <summary>
		/// Implements deserialization of child elements into properties.
		/// </summary>
		/// <param name="serializationContext">Serialization information, including where errors should be recorded.</param>
		/// <param name="element">The models element.</param>
		/// <param name="reader">The XML reader used to extract attributes and child elements.</param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}
		#endregion

		#region TryCreateInstance method.
		/// <summary>
		/// Creates a new instance of the relationship and initializes its role targets so long as
		/// they can be instantiated and match the role target types. Called by a serializer
		/// that does not know the type of the relationship. Generally, only implementations associated
		/// with an attribute based moniker will be able to resolve relationship types without specific handlers. 
		/// This may also include extension relationships, which do not currently follow specific patterns.
		/// Unlike CreateInstance(), TryCreateInstance will not throw an exception if the schema type cannot
		/// be determined.
		/// </summary>
		/// <param name="serializationContext">Serialization information, including where errors should be recorded.</param>
		/// <param name="reader">The XML reader.</param>
		/// <param name="partition">
		/// The partition in which the new instance will be created. This will be 
		///     used later on instantiation of source or target roleplayers to ensure that the 
		///     instance is created in the same partition as this relationship.
		/// </param>
		/// <returns>A new relationship instance if successful.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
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
		/// Creates a new instance of a derived relationship of the current Element as defined by the serializer's schema
		/// and initializes its role targets so long as they can be instantiated and
		///  match the role target types. Called by a serializer that is expecting a derived type. 
		///  This method should be called instead of CreateInstance when trying
		///  to instantiate a relationship is refered to by another relationship, which may happen in embedding scenarios. 
		///  For example, when reading a stored relationship inside an element, 
		///  CreateInstance should be called because we know the exact type of that relationship. 
		///  However, if we were trying to read a relationship
		///  that is the target of an embedding, it is likely that any class driven from that relationship 
		///  could be stored here, and we need to determine which specific type to create.
		/// </summary>
		/// <param name="serializationContext">Serialization information, including where errors should be recorded.</param>
		/// <param name="reader">The XML reader.</param>
		/// <param name="partition">
		/// The partition in which the new instance will be created. This will be 
		///     used later on instantiation of source or target roleplayers to ensure that the 
		///     instance is created in the same partition as this relationship.
		/// </param>
		/// <returns>A new relationship instance.</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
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
		/// Implements TryCreateInstance. Creates a new instance of the relationship so long as
		/// it can be instantiated and matches the role target types. If derivedTypesOnly
		/// is true, does not match against the base type.
		/// </summary>
		/// <param name="serializationContext">Serialization information, including where errors should be recorded.</param>
		/// <param name="reader">The XML reader.</param>
		/// <param name="partition">
		/// The partition in which the new instance will be created. This will be 
		///     used later on instantiation of source or target roleplayers to ensure that the 
		///     instance is created in the same partition as this relationship.
		/// </param>
		/// <param name="derivedTypesOnly">Whether derived types only (true) or base type only (false) to be compared to the current xml reader tag.</param>
		/// <returns>A new relationship instance if successful.</returns>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition, bool derivedTypesOnly)
		{
		
			ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string tagName = reader.LocalName;
				// Tag names are compared with the current culture. When derivedTypesOnly is true
				// the base tag "actorHasFlowElements" is deliberately not matched, so only subtype
				// tags can create an instance.
				if (!derivedTypesOnly && String.Compare(tagName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// No inheritance: the base relationship class is a match
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The lookup table is built on first use and then cached on this serializer
					// instance, so it reflects the domain classes and serializers present at that
					// first call.
					if (derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					
					DomainClassInfo derivedClass = null;
					// A tag with no entry leaves element null; callers treat null as "not this
					// relationship" rather than an error.
					if (derivedClasses.TryGetValue(tagName, out derivedClass))
					{
						if (derivedClass != null)
						{
							// Every descendant serializer is expected to derive from
							// ActorHasFlowElementsSerializer so it can create its own subtype
							// instance.
							ActorHasFlowElementsSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ActorHasFlowElementsSerializer;
							element = serializer.CreateInstance(serializationContext, reader, partition);
						}
					}
				}
			}
			return element;
		}

		/// <summary>
		/// Instantiates the relationship class.
		/// </summary>
		/// <param name="serializationContext">Serialization information, including where errors should be recorded.</param>
		/// <param name="reader">The XML reader.</param>
		/// <param name="partition">
		/// The partition in which the new instance will be created. This will be 
		///     used later on instantiation of source or target roleplayers to ensure that the 
		///     instance is created in the same partition as this relationship.
		/// </param>
		/// <returns>A newly instantiated relationship class.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition )
		{
			Partition tempPartition = partition;
			
			// Both roles start as placeholders; the Actor side is filled in by the enclosing
			// element's reader and the FlowElement side by ReadTargetRolePlayer.
			RoleAssignment[] TempRoleAssignments = new RoleAssignment[2];
			
			// Role assignment 1: This is a placeholder for the Actor role.
			TempRoleAssignments[0] = RoleAssignment.CreatePlaceholderRoleAssignment(ActorHasFlowElements.ActorDomainRoleId);
			// Role assignment 2: This is a placeholder for the FlowElement role.
			TempRoleAssignments[1] = RoleAssignment.CreatePlaceholderRoleAssignment(ActorHasFlowElements.FlowElementDomainRoleId);
			
			return new ActorHasFlowElements( tempPartition , TempRoleAssignments );
		}

		/// <summary>
		/// Constructs a string keyed lookup table to cache domain classes for all relationship types
		/// in this class hierarchy, where the key is the XmlTagName of the derived serializer.
		/// </summary>
		/// <param name="serializationContext">Serialization information, including where errors should be recorded.</param>
		/// <param name="domainDataDirectory">Domain data directory.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Keys use the same current-culture comparison as the tag check in
			// InternalTryCreateInstance, so lookups behave the same way as that comparison.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo baseRelationshipClass = domainDataDirectory.GetDomainClass(ActorHasFlowElements.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> derived = baseRelationshipClass.AllDescendants;
			if (derived != null)
			{
				Type implementationType;
				DomainClassXmlSerializer serializer;
				string xmlTagName;
				foreach (DomainClassInfo descendant in derived)
				{
					implementationType = descendant.ImplementationClass;
					// Abstract descendants are left out because no instance of them can be created
					// from a tag.
					if (!implementationType.IsAbstract)
					{
						serializer = serializationContext.Directory.GetSerializer(descendant.Id);
						if (serializer != null)
						{
							xmlTagName = serializer.XmlTagName;
							// Descendants whose serializer has no tag name cannot be recognised in
							// the file and are left out.
							if (!String.IsNullOrEmpty(xmlTagName))
							{
								// Dictionary.Add throws if two descendants share a tag name, so
								// tag names must be unique across the hierarchy.
								derivedClasses.Add(xmlTagName, descendant);
							}
						}
					}
				}
			}
		}
		#endregion

		#region TryCreateMonikerInstance method.
		/// <summary>
		/// Implements TryCreateMonikerInstance. Creates a new instance of the relationship using the
		/// specified roleplayer as the source. This may not fully resolve the relationship
		/// if the other role player has not been loaded yet.
		/// </summary>
		/// <param name="serializationContext">Serialization information, including where errors should be recorded.</param>
		/// <param name="reader">The XML reader.</param>
		/// <param name="sourceRolePlayer">One roleplayer.</param>
		/// <param name="relDomainClassId">The actual relationship class id resolved via Directory.TryGetMonikerDomainClass().</param>
		/// <param name="partition">
		/// The partition in which the new instance will be created. This will be 
		///     used later on instantiation of source or target roleplayers to ensure that the 
		///     instance is created in the same partition as this relationship.
		/// </param>
		/// <returns>A new relationship instance.</returns>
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
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string tagName = reader.LocalName;
				// MonikerTagName is empty for this class, so a real element tag never matches here
				// and only subtype moniker tags are resolved; this class's own
				// CreateMonikerInstance would throw NotSupportedException.
				if (String.Compare(tagName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					// No inheritance: the base relationship class is a match
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Built on first use and cached, as with derivedClasses; unlike that table,
					// abstract descendants are not excluded here.
					if (derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedMonikerClass = null;
					if (derivedClassMonikers.TryGetValue(tagName, out derivedMonikerClass))
					{
						if (derivedMonikerClass != null)
						{
							ActorHasFlowElementsSerializer serializer = serializationContext.Directory.GetSerializer(derivedMonikerClass.Id) as ActorHasFlowElementsSerializer;
							moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
						}
					}
				}
			}
			return moniker;
		}
		
		/// <summary>
		/// Monikers are not supported for this relationship; always throws NotSupportedException.
		/// </summary>
		/// <param name="serializationContext">Serialization information, including where errors should be recorded.</param>
		/// <param name="reader">The XML reader.</param>
		/// <param name="sourceRolePlayer">One roleplayer.</param>
		/// <param name="relDomainClassId">The actual relationship class id resolved via Directory.TryGetMonikerDomainClass().</param>
		/// <param name="partition">The partition in which the new instance would be created.</param>
		/// <returns>Never returns.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Constructs a string keyed lookup table to cache domain classes for all relationship types
		/// in this class hierarchy, where the key is the MonikerTagName of the derived serializer.
		/// </summary>
		/// <param name="serializationContext">Serialization information, including where errors should be recorded.</param>
		/// <param name="domainDataDirectory">Domain data directory.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo baseRelationshipClass = domainDataDirectory.GetDomainClass(ActorHasFlowElements.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> derived = baseRelationshipClass.AllDescendants;
			if (derived != null)
			{
				DomainClassXmlSerializer serializer;
				string monikerTagName;
				foreach (DomainClassInfo descendant in derived)
				{
					serializer = serializationContext.Directory.GetSerializer(descendant.Id);
					if (serializer != null)
					{
						monikerTagName = serializer.MonikerTagName;
						if (!String.IsNullOrEmpty(monikerTagName))
						{
							derivedClassMonikers.Add(monikerTagName, descendant);
						}
					}
				}
			}
		}
		#endregion

		#region Write method.
		/// <summary>
		/// Reports that a moniker cannot be written for this element.
		/// </summary>
		/// <param name="serializationContext">Serialization information, including where errors should be recorded.</param>
		/// <param name="element">The models element.</param>
		/// <param name="writer">Xml writer used entirely within the scope of writing this element tag.</param>
		/// <param name="sourceRolePlayer">The roleplayer rel tag is being written from.</param>
		/// <param name="relSerializer">The relationship serializer type from the source rolePlayer's context.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Records a serialization message instead of writing anything, so saving continues and
			// the problem is reported through the context.
			ActivitySerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ActorHasFlowElements");
		}

		/// <summary>
		/// Direct serialization of the ActorHasFlowElements relationship is not supported; always throws NotSupportedException.
		/// </summary>
		/// <param name="serializationContext">Serialization information, including where errors should be recorded.</param>
		/// <param name="element">The ActorHasFlowElements to serialize.</param>
		/// <param name="writer">The XML writer.</param>
		/// <param name="rootElementSettings">
		/// The implementation class and xml namespace of the greatest enclosing
		/// element in the archive.
		/// </param>
		/// <remarks>
		/// The base class of ActorHasFlowElements Relationship is DomainRelationship
		/// </remarks>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			throw new System.NotSupportedException();
		}
		#endregion

		#region Write method helper methods.

		/// <summary>
		/// Serializes the XmlTag, then implements serialization of properties as attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization information, including where errors should be recorded.</param>
		/// <param name="element">The models element.</param>
		/// <param name="writer">The XML writer.</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}

		/// <summary>
		/// Serializes child elements (including role targets).
		/// </summary>
		/// <param name="serializationContext">Serialization information, including where errors should be recorded.</param>
		/// <param name="element">The models element.</param>
		/// <param name="writer">The XML writer.</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}
		#endregion

		#region Helpers and overrides

		/// <summary>
		/// Calculates the qualified name of the relationship from its Actor role player.
		/// </summary>
		/// <param name="directory">The serialization context.</param>
		/// <param name="element">The current model element instance being serialized.</param>
		/// <returns>The string to use for the qualified name of the moniker.</returns>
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

			ActorHasFlowElements relationship = element as ActorHasFlowElements;
			// Uses "as", so an element that is not an ActorHasFlowElements gives a null
			// relationship and this line throws NullReferenceException.
			ModelElement actor = relationship.Actor;
			// With no Actor yet, such as a link still holding its placeholder role, an empty name
			// is returned rather than throwing.
			if (actor != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(actor.GetDomainClass().Id);
				// The relationship has no name of its own; it takes the qualified name of its
				// Actor, computed by the Actor's own serializer.
				return serializer.CalculateQualifiedName(directory, actor);
			}
			else
			{
				return String.Empty;
			}
		}

		/// <summary>
		/// Gets the moniker qualifier of the relationship from its Actor role player.
		/// </summary>
		/// <param name="directory">The serialization context.</param>
		/// <param name="element">The current model element instance being serialized.</param>
		/// <returns>The string to use for the moniker qualifier.</returns>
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

			ActorHasFlowElements relationship = element as ActorHasFlowElements;
			ModelElement actor = relationship.Actor;
			if (actor != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(actor.GetDomainClass().Id);
				// As with the qualified name, the qualifier comes from the Actor, computed by the
				// Actor's serializer, and is empty when no Actor is set.
				return serializer.GetMonikerQualifier(directory, actor);
			}
			else
			{
				return String.Empty;
			}
		}
		
		/// <summary>
		/// Indicates if this DomainRelationshipXmlSerializer type persists Domain/Element IDs.
		/// </summary>
		public override bool SerializesId
		{
			// No ID is written for this relationship, so a link read back is a new instance with a
			// fresh ID.
			get { return false; }
		}
		
		/// <summary>
		/// Monikers (and relationships) do not need the RootElementSettings concept of serializers, so this is false.
		/// </summary>
		public override bool UsesFullForm
		{
			get { return false; }
		}
		#endregion
	}

	#endregion
}
