using System;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using System.Globalization;

namespace dorbevo.Modelling.Components {

	/// <summary>
	/// DomainRelationshipXmlSerializer for ComponentReferencesChildren
	/// </summary>
	public class ComponentReferencesChildrenSerializer : DomainRelationshipXmlSerializer
	{
		/// <summary>
		/// A Dictionary holding class derived from ComponentReferencesChildren
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// A Dictionary holding class monikers derived from ComponentReferencesChildren
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Creates a new ComponentReferencesChildrenSerializer object
		/// </summary>
		public ComponentReferencesChildrenSerializer() : base()
		{
		}

		/// <summary>
		/// Returns the XML tag name of ComponentReferencesChildren
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return @"componentReferencesChildren"; }
		}

		/// <summary>
		/// Returns the XML tag name used during monikerization of ComponentReferencesChildren
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Returns the XML attribute name used during monikerization of ComponentReferencesChildren
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Read the current XmlReader element into the model element
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Model element</param>
		/// <param name="reader">XmlReader to deserialize from</param>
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

			// A failure raised while reading attributes stops child reading, but the final Skip
			// below still runs so the reader leaves this element.
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{	
					SerializationUtilities.SkipToFirstChild(reader);
					ReadTargetRolePlayer(serializationContext, element, reader);
					// After the target role player, any further child elements go to ReadElements;
					// whatever it leaves unread at element level is reported as unexpected and
					// skipped, so the loop always advances and cannot spin on the same node.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// An empty element cannot hold the target role player, so the link is reported
					// as dangling instead of being read.
					ComponentsDesignerSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, @"ComponentReferencesChildren");
				}
			}

			// Move out of end element tag or move out of opening tag if we're an empty element.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Read the current XmlReader element into the target roleplayer of ComponentReferencesChildren
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Model element</param>
		/// <param name="reader">XmlReader to deserialize from</param>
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

			Moniker moniker = null;
			DomainClassXmlSerializer monikerSerializer = serializationContext.Directory.GetSerializer(Component.DomainClassId);
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Each child element is offered as a Component moniker for the Child role;
				// elements that do not form a moniker are reported and skipped until one does, and
				// only the first match is taken.
				moniker = monikerSerializer.TryCreateMonikerInstance(serializationContext, reader, ((ComponentReferencesChildren)element).Parent, ComponentReferencesChildren.DomainClassId, element.Partition);
				if (moniker != null)
				{
					// The Child role is set from a moniker rather than an element, so the link is
					// completed only when monikers are resolved after the whole file has been
					// read.
					DomainRoleInfo.SetRolePlayerMoniker(element as ElementLink, ComponentReferencesChildren.ChildDomainRoleId, moniker);
					// The moniker element has been consumed, so the reader moves past it before
					// returning to Read, which expects to sit on the next sibling.
					SerializationUtilities.Skip(reader);
					break;
				}
				else
				{
					// Read the target roleplayer.
					ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
				}
			}
			// Reaching here with no moniker means every child was unexpected or the reader ran
			// out, so the link has no child and is reported as dangling.
			if (moniker == null)
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, @"ComponentReferencesChildren");
			}
		}

		/// <summary>
		/// Read attributes into the model element
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Model element</param>
		/// <param name="reader">XmlReader to deserialize from</param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}

		/// <summary>
		/// Read child elements into the model element
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Model element</param>
		/// <param name="reader">XmlReader to deserialize from</param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}

		/// <summary>
		/// Instantiates a ComponentReferencesChildren object using data from the XmlReader
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader to deserialize from</param>
		/// <param name="partition">Partition to create element in</param>
		/// <returns>ComponentReferencesChildren object</returns>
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

			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}
		/// <summary>
		/// Instantiates a ComponentReferencesChildren object that is derived from ComponentReferencesChildren;
		/// the derivation may be direct or indirect
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader to deserialize from</param>
		/// <param name="partition">Partition to create element in</param>
		/// <returns>Model element of type ComponentReferencesChildren (or null if one cannot be created)</returns>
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

			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		/// <summary>
		/// Attempt to create an instance of the element
		/// </summary>
		/// <param name="serializationContext">Context</param>
		/// <param name="reader">XmlReader to read from</param>
		/// <param name="partition">Partition</param>
		/// <param name="derivedTypesOnly">Derived Types Only</param>
		/// <returns>ModelElement of the type</returns>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement retVal = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// The base tag is accepted only when derived types are not requested; any other
				// tag, or any tag in derived-only mode, goes through the derived-class table.
				if (!derivedTypesOnly && (0 == string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture)))
				{
					retVal = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
								
					// The table is built lazily on first use and then kept for the life of this
					// serializer, so serializers registered later are not picked up.
					if (derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClassInfo = null;
					if (derivedClasses.TryGetValue(localName, out derivedClassInfo) && derivedClassInfo != null)
					{
						// The cast assumes every serializer registered for a descendant derives
						// from this class; a serializer of another type would give null and fail
						// on the next line.
						ComponentReferencesChildrenSerializer derivedTypeSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ComponentReferencesChildrenSerializer;
						retVal = derivedTypeSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return retVal;
		}
		/// <summary>
		/// Creates ComponentReferencesChildren in the specified partition using property and role data from the XmlReader.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader to deserialize from</param>
		/// <param name="partition">Partition to create element in</param>
		/// <returns>ComponentReferencesChildren object</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Both roles start as placeholders; the Child role is filled in later from a moniker
			// by ReadTargetRolePlayer.
			return new ComponentReferencesChildren(partition, 
				RoleAssignment.CreatePlaceholderRoleAssignment(ComponentReferencesChildren.ParentDomainRoleId),
				RoleAssignment.CreatePlaceholderRoleAssignment(ComponentReferencesChildren.ChildDomainRoleId));
		}

		/// <summary>
		/// Constructs a lookup table based on the derived class XML tag name
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="domainDataDirectory">Domain Data Directory</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Tag names are matched with current-culture comparison, as in the comparisons against
			// XmlTagName.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			// Add entries for all derived classes
			DomainClassInfo thisInfo = domainDataDirectory.GetDomainClass(ComponentReferencesChildren.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDescendants = thisInfo.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo derivedInfo in allDescendants)
				{
					Type implementationClass = derivedInfo.ImplementationClass;
					// Abstract descendants are left out because they cannot be instantiated from a
					// tag.
					if (!implementationClass.IsAbstract)
					{
						DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedInfo.Id);
						if (derivedClassSerializer != null)
						{
							string derivedClassXmlTagName = derivedClassSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(derivedClassXmlTagName))
							{
								// Two descendants with the same tag name make Add throw
								// ArgumentException, so tag names must be unique among concrete
								// descendants.
								derivedClasses.Add(derivedClassXmlTagName, derivedInfo);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Instantiates an element moniker using data from the element moniker element in an XmlReader.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader to deserialize from</param>
		/// <param name="sourceRolePlayer">The role player of the en element link.</param>
		/// <param name="relDomainClassId">The relationship id of the deserialized instance.</param>
		/// <param name="partition">Partition inwhich the roleplayer is created</param>
		/// <returns>Instant of ComponentReferencesChildren moniker; may return null for missing data.</returns>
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

			Moniker mk = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// MonikerTagName is empty, so an element name never matches it here and every
				// lookup goes through the derived-moniker table.
				if (0 == string.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture))
				{
					// For this class CreateMonikerInstance throws NotSupportedException, so
					// reaching this line would throw.
					mk = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClassInfo = null;
					if (derivedClassMonikers.TryGetValue(localName, out derivedClassInfo) && derivedClassInfo != null)
					{
						ComponentReferencesChildrenSerializer derivedTypeSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ComponentReferencesChildrenSerializer;
						mk = derivedTypeSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return mk;
		}
		/// <summary>
		/// Instantiates an element moniker for ComponentReferencesChildren using data from the element moniker element in an XmlReader.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader to deserialize from</param>
		/// <param name="sourceRolePlayer">The role moniker of an element link. For example, if serializing an element link ElementLink which has roles Source and Destination and if 
		/// this is the serializer for either Source and Destination then sourceMoniker would be null and sourceRolePlayer would be the serialized roldplayer used to 
		/// create a Moniker. if this is the serializer for the 'other' role (neither Source nor destiation) then sourceMoniker is the deserialized source role player and 
		/// sourceRolePlayer is the serialized moniker.</param>
		/// <param name="relDomainClassId">The relationship id of this serializer.</param>
		/// <param name="partition">Partition inwhich the roleplayer is created</param>
		/// <returns>ComponentReferencesChildren moniker; may return null for missing data.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			throw new NotSupportedException();
		}
		/// <summary>
		/// Constructs a lookup table of derivedclass monikers based on the derived class monikerxmlname
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="domainDataDirectory">Domain data directory</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Add entries for all derived classes
			DomainClassInfo thisInfo = domainDataDirectory.GetDomainClass(ComponentReferencesChildren.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDescendants = thisInfo.AllDescendants;
			// Unlike the tag table, abstract descendants are included here, since only their
			// moniker tag names are needed.
			if (allDescendants != null)
			{
				DomainClassInfo derivedInfo;
				DomainClassXmlSerializer derivedClassSerializer;
				string derivedClassMonikerXmlName;
				for (int i = 0; i < allDescendants.Count; ++i)
				{
					derivedInfo = allDescendants[i];
					derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedInfo.Id);
					if (derivedClassSerializer != null)
					{
						derivedClassMonikerXmlName = derivedClassSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(derivedClassMonikerXmlName))
						{
							// A duplicate moniker tag name among descendants makes Add throw
							// ArgumentException.
							derivedClassMonikers.Add(derivedClassMonikerXmlName, derivedInfo);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes the ComponentReferencesChildren moniker to the XmlWriter.  Any MonikerElement, MonikerProperty and MonikerRole customizations take effect here.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Model element</param>
		/// <param name="writer">XmlWriter to serialize to</param>
		/// <param name="sourceRolePlayer">Model element at the source end of the specified relationship</param>
		/// <param name="relSerializer">Deserializer for the relationship</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// we should never reach this code path because it means that ComponentReferencesChildren both can be monikerized and 'fully serialized'.
			ComponentsDesignerSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, @"ComponentReferencesChildren");
			return;
		}

		/// <summary>
		/// Writes the ComponentReferencesChildren to the XmlWriter.  Not supported as relationships do not have their own elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Model element</param>
		/// <param name="writer">XmlWriter to serialize to</param>
		/// <param name="rootElementSettings">Settings for root element serialization; may be null.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Write attributes of the specified model element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element</param>
		/// <param name="writer">XmlWriter to serialize to</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}

		/// <summary>
		/// Write child elements of the specified model element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element</param>
		/// <param name="writer">XmlWriter to serialize to</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}

		/// <summary>
		/// Calculates the fully qualified class name
		/// </summary>
		/// <param name="directory">Directory used in serialization</param>
		/// <param name="element">Element that the specified serializer will serialize</param>
		/// <returns>String with fully qualified path</returns>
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

			ComponentReferencesChildren elemRef = element as ComponentReferencesChildren;
			// The qualified name is borrowed from the Parent role player, and the cast assumes the
			// element is a ComponentReferencesChildren; with no Parent the name is empty.
			ModelElement parent = elemRef.Parent;
			if (parent != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(parent.GetDomainClass().Id);
				return serializer.CalculateQualifiedName(directory, parent);
			}
			return string.Empty;
		}

		/// <summary>
		/// Get the qualifier for the current serialized instance of this relationship, to avoid serializing fully qualified moniker strings.
		/// </summary>
		/// <param name="directory">Serialization directory.</param>
		/// <param name="element">Model element being serialized.</param>
		/// <returns>Qualifier (ie. fullname of namespace)</returns>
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

			ComponentReferencesChildren elemRef = element as ComponentReferencesChildren;
			ModelElement parent = elemRef.Parent;
			if (parent != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(parent.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, parent);
			}
			return string.Empty;
		}
		/// <summary>
		/// Transform an unqualified reference into a fully qualified element moniker specification using partial qualifiers from the serialized input.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="sourceElement">The elementlink that is the model element being deserialized.</param>
		/// <param name="domainClassId">Domain class of the child role player.</param>
		/// <param name="monikerString">String containing encoded moniker of the child role player.</param>
		/// <param name="store">Store the monikered element must live in</param>
		/// <returns>MonikerKey to resolve element</returns>
		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			// sourceElement : a ComponentReferencesChildren or derived elementlink
			// domainClassId : class id of entity represented by the moniker, ie ComponentReferencesChildren.Parent.DomainClassId
			// monikerString : serialized moniker, ie containing stuff for Component

			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (sourceElement == null)
			{
				throw new ArgumentNullException("sourceElement");
			}
			// An empty moniker string is rejected with the same exception as a null one.
			if (string.IsNullOrEmpty(monikerString))
			{
				throw new ArgumentNullException("monikerString");
			}
			if (store == null)
			{
				throw new ArgumentNullException("store");
			}

			MonikerKey key;
			if (SimpleMonikerResolver.IsFullyQualified(monikerString))
			{
				key = new MonikerKey(monikerString, ComponentReferencesChildren.DomainClassId, domainClassId, store);
			}
			else
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string qualifier = serializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				// A relative moniker is prefixed with the source element's qualifier and a slash;
				// for example, qualifier "A" and moniker "b" give "A/b".
				key = new MonikerKey(String.Format(CultureInfo.CurrentCulture, "{0}/{1}", qualifier, monikerString), ComponentReferencesChildren.DomainClassId, domainClassId, store);
			}
			return new Moniker(key, store);
		}

		/// <summary>
		/// Serializes a reference to a element using its moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="sourceElement">The elementlink that is sourcing the serialization of the target. In our 'other' cases this is the opposit role player of the element link.</param>
		/// <param name="targetElement">target role player to be serialized.</param>
		/// <returns>fully serialized name of the target roleplayer.</returns>
		public override string SerializeReference(SerializationContext serializationContext, ModelElement sourceElement, ModelElement targetElement)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (sourceElement == null)
			{
				throw new ArgumentNullException("sourceElement");
			}
			if (targetElement == null)
			{
				throw new ArgumentNullException("targetElement");
			}

			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
			string retVal = serializer.CalculateQualifiedName(serializationContext.Directory, targetElement);
			string targetQualifier = serializer.GetMonikerQualifier(serializationContext.Directory, targetElement);
			if (!string.IsNullOrEmpty(targetQualifier))
			{
				// We have a targetQualifier that wants to be stripped out. Check to see if this is appropriate.
				DomainClassXmlSerializer srcSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string sourceQualifier = srcSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				// The shared qualifier is stripped only when source and target agree, so resolving
				// later re-adds the same qualifier through MonikerizeReference.
				if (0 == string.Compare(targetQualifier, sourceQualifier, StringComparison.CurrentCulture))
				{
					// Strip out the common qualifying namespace
					string strippedName = retVal.Substring(targetQualifier.Length + 1); //length + /
					// The shortened name is kept only if it no longer looks fully qualified, since
					// a fully qualified one would be used as is and not get the qualifier back.
					if (!SimpleMonikerResolver.IsFullyQualified(strippedName))
					{
						retVal = strippedName;
					}
				}
			}

			return retVal;
		}

		/// <summary>
		/// Indicates that the XML element moniker for this property includes a
		/// serialization of the target element. If this is false, then the
		/// serialization logic must be implemented by a customization using
		/// XmlMonikerElement(DoesNotSerialize=False) and a
		/// DomainRelationshipXmlSerializer overrides GetElementForMoniker() so
		/// that the appropriate element is returned. The property must have a
		/// CustomStorage of None.
		/// </summary>
		public override bool SerializesId
		{
			// With false here, the target id is not written as part of this relationship's moniker
			// element.
			get { return false; }
		}

		/// <summary>
		/// Indicates whether the relationship is serialized in full form.
		/// </summary>
		public override bool UsesFullForm
		{
			get { return false; }
		}
	}
}
