using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;

namespace dorbevo.Modelling.StateDiagrams
{
	#region StateContainsFlowElementsSerializer class

	public class StateContainsFlowElementsSerializer : DomainRelationshipXmlSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region Constructor
		/// <summary>
		/// Initializes a new instance of <see cref="StateContainsFlowElementsSerializer"/> class.
		/// </summary>
		public StateContainsFlowElementsSerializer()
		{
		}
		#endregion

		#region XmlTagName
		/// <summary>
		///  Get the XML tag name to be used for instances of this element type.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get 
			{
				return "stateContainsFlowElements";
			}
		}
		#endregion

		#region MonikerTagName
		/// <summary>
		///  Get the tag name to use for an element's moniker.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get 
			{
				return string.Empty;
			}
		}

		#endregion

		#region MonikerAttributeName
		/// <summary>
		/// Get the XML attribute Name that should be used for this relationship moniker
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}
		#endregion

		#region Read methods
		/// <summary>
		/// <see cref="DomainXmlSerializer.Read(SerializationContext, ModelElement, XmlReader)"/>
		/// </summary>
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
			// Attribute properties are read before any child element, so a failure there skips the
			// body but the closing Skip below still runs.
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			if (!serializationContext.Result.Failed)
			{
				// An empty element cannot hold the target role player, so it is reported as a
				// dangling relationship rather than read.
				if (!reader.IsEmptyElement)
				{
					// The reader must sit on the first child before the target role player is
					// looked for, because ReadTargetRolePlayer scans elements from the current
					// node.
					SerializationUtilities.SkipToFirstChild(reader);
					// The target role player is read first; any elements after it are offered to
					// ReadElements, and whatever that leaves unread is reported and skipped.
					ReadTargetRolePlayer(serializationContext, element, reader);
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);

						// ReadElements is empty here, so any element after the role player reaches
						// this branch and is reported as unexpected; without the Skip the loop
						// would see the same node forever.
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);	SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					StateDiagramsSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "StateContainsFlowElements");}
				}

			// Runs on every path, including failure, so the reader always ends past this element
			// and the caller's loop can move on.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Read the target role player of this relationship from XML.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> object to pass around <see cref="T:DomainModelXSDSerializer"/> info.</param>
		/// <param name="element">ModelElement. Source of relationship.</param>
		/// <param name="reader">XmlReader.  Posistioned at the node preceding the target role player.</param>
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
			Moniker rolePlayerMoniker = null;
			DomainClassXmlSerializer flowElementSerializer = serializationContext.Directory.GetSerializer(FlowElement.DomainClassId);
			// Non-matching elements are reported and skipped one at a time until a moniker for a
			// flow element is found; only the first match is used.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// The State of the link is passed as the source role player, so the moniker for
				// the flow element is resolved relative to that state.
				rolePlayerMoniker = flowElementSerializer.TryCreateMonikerInstance(serializationContext, reader, ((StateContainsFlowElements)element).State, StateContainsFlowElements.DomainClassId, element.Partition);
				if (rolePlayerMoniker != null)
				{
					DomainRoleInfo.SetRolePlayerMoniker(element as ElementLink, StateContainsFlowElements.FlowElementDomainRoleId, rolePlayerMoniker);
					// The moniker element is consumed before leaving the loop so the caller
					// resumes at the next sibling.
					SerializationUtilities.Skip(reader);
					break;
				}
				StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);
			}

			// Reaching the end of the children, or failing, without a moniker leaves the link with
			// only a placeholder target, which is reported here.
			if (rolePlayerMoniker == null)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "StateContainsFlowElements");}
			}

		/// <summary>
		/// Read properties encoded as XML attributes.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> object to pass around <see cref="T:DomainModelXSDSerializer"/> info.</param>
		/// <param name="element">ModelElement.</param>
		/// <param name="reader">XmlReader.</param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}

		/// <summary>
		/// Read other elements (such as nested elements and white space).
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> object to pass around <see cref="T:DomainModelXSDSerializer"/> info.</param>
		/// <param name="element">ModelElement.</param>
		/// <param name="reader">XmlReader.  Posistioned at the node whose value should be returned into propertyValue.</param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}
		#endregion

		#region Instance creation
		/// <summary>
		/// <see cref="DomainRelationshipXmlSerializer.TryCreateInstance(SerializationContext, XmlReader, Partition)"/>
		/// </summary>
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
		/// <see cref="DomainRelationshipXmlSerializer.TryCreateDerivedInstance(SerializationContext, XmlReader, Partition)"/>
		/// </summary>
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

		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement newElement = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string elementName = reader.LocalName;

				// If this is the base DomainRelationship then just call CreateInstance
				if (!derivedTypesOnly && String.Compare(elementName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					newElement = CreateInstance(serializationContext, reader, partition);
					}
				else
				{
					// The lookup table is built once on first use and kept for the life of this
					// serializer instance.
					if (derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo concreteTypeClassInfo;
					// Tags not in the table yield null, so the caller can try other serializers;
					// the match uses the current culture, not an ordinal comparison.
					if (derivedClasses.TryGetValue(elementName, out concreteTypeClassInfo) && concreteTypeClassInfo != null)
						{
						// A derived class whose serializer is not a
						// StateContainsFlowElementsSerializer makes this cast null and the next
						// call throws.
						StateContainsFlowElementsSerializer concreteTypeSerializer = serializationContext.Directory.GetSerializer(concreteTypeClassInfo.Id) as StateContainsFlowElementsSerializer;
						newElement = concreteTypeSerializer.CreateInstance(serializationContext, reader, partition);
						}
					}
				}
			return newElement;
			}

		/// <summary>
		/// Create a model element for a specific element type.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> object to pass around <see cref="T:DomainModelXSDSerializer"/> info.</param>
		/// <param name="reader">XmlReader.  Posistioned at the start of the element.</param>
		/// <param name="partition">The Partition in which the element should be created.</param>
		/// <returns>ModelElement</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Both role players start as placeholders; the target is filled in later by
			// ReadTargetRolePlayer through SetRolePlayerMoniker.
			return new StateContainsFlowElements(partition, 
				RoleAssignment.CreatePlaceholderRoleAssignment(StateContainsFlowElements.StateDomainRoleId),
				RoleAssignment.CreatePlaceholderRoleAssignment(StateContainsFlowElements.FlowElementDomainRoleId));
		}

		/// <summary>
		/// Build a table to lookup derived element from XML tag.  This is used at deserialization time.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> object to pass around <see cref="T:DomainModelXSDSerializer"/> info.</param>
		/// <param name="domainDataDirectory">Reference to the DomainDataDirectory.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Abstract classes and serializers with an empty tag are left out; two descendants
			// sharing a tag make Add throw.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Create a table mapping XML tag names to DomainClasses for each derived element.
			DomainClassInfo baseClass = domainDataDirectory.GetDomainClass(StateContainsFlowElements.DomainClassId);
			 
			 ReadOnlyCollection<DomainClassInfo> allDerivedClasses = baseClass.AllDescendants;

			 if (allDerivedClasses != null)
			 {
				foreach (DomainClassInfo derivedClass in allDerivedClasses)
				{
					Type derivedType = derivedClass.ImplementationClass;
					if (!derivedType.IsAbstract)
					{
						DomainClassXmlSerializer monikerAwareSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);

						if (monikerAwareSerializer != null)
						{
							string xmlTag = monikerAwareSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTag))
							{
								derivedClasses.Add(xmlTag, derivedClass);
							}
						}
					}
				}
			 }
			}
		#endregion

		#region Moniker methods
		/// <summary>
		/// <see cref="DomainRelationshipXmlSerializer.TryCreateMonikerInstance(SerializationContext, XmlReader, ModelElement, Guid, Partition)"/>
		/// </summary>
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
			Moniker relationshipMoniker = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string elementName = reader.LocalName;
				// MonikerTagName is empty, so a real element name never matches here and every
				// lookup goes through the derived table; CreateMonikerInstance on this class
				// throws if reached.
				if (String.Compare(elementName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					relationshipMoniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo concreteTypeClassInfo;
					if (derivedClassMonikers.TryGetValue(elementName, out concreteTypeClassInfo) && concreteTypeClassInfo != null)
					{
						StateContainsFlowElementsSerializer concreteTypeSerializer = serializationContext.Directory.GetSerializer(concreteTypeClassInfo.Id) as StateContainsFlowElementsSerializer;
						relationshipMoniker = concreteTypeSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return relationshipMoniker;
		}

		/// <summary>
		/// Construct a Moniker from the contextual parameters.
		/// Insert a dummy moniker in result if the specified moniker has invalid syntax.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> object to pass around <see cref="T:DomainModelXSDSerializer"/> info.</param>
		/// <param name="reader">XmlReader.  Posistioned at the start of the moniker</param>
		/// <param name="sourceRolePlayer">The ModelElement corresponding to this Moniker.</param>
		/// <param name="relDomainClassId">The GUID identifying the DomainClass of this relationship</param>
		/// <param name="partition">The Partition in which the element should be created.</param>
		/// <returns>A Moniker or null.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// We should never get to here.  Declared derived class MonikerTagNames should always be supported here.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Build a table to lookup derived element Monikers from XML tag.  This is used at deserialization time.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> object to pass around <see cref="T:DomainModelXSDSerializer"/> info.</param>
		/// <param name="domainDataDirectory">Reference to the DomainDataDirectory.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Unlike the instance table, abstract descendants are not filtered out here, since a
			// moniker may name any descendant that declares a tag.
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Create a table mapping XML moniker tag names to DomainClasses for each derived relationship.
			DomainClassInfo baseClass = domainDataDirectory.GetDomainClass(StateContainsFlowElements.DomainClassId);
			 
			 ReadOnlyCollection<DomainClassInfo> derivedClasses = baseClass.AllDescendants;

			 if (derivedClasses != null)
			 {
				foreach (DomainClassInfo derivedClass in derivedClasses)
				{
						DomainClassXmlSerializer monikerAwareSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);

						if (monikerAwareSerializer != null)
						{
							string monikerTag = monikerAwareSerializer.MonikerTagName;
							if (!string.IsNullOrEmpty(monikerTag))
						{
							// A duplicate moniker tag among descendants makes Add throw an
							// ArgumentException.
							derivedClassMonikers.Add(monikerTag, derivedClass);
						}
					}
				}
			 }
			}

		/// <summary>
		/// Write a moniker for this element into client-supplied XmlWriter specifying a specific location for writing the element.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> object to pass around <see cref="T:DomainModelXSDSerializer"/> info.</param>
		/// <param name="element">ModelElement</param>
		/// <param name="writer">XmlWriter</param>
		/// <param name="sourceRolePlayer">The ModelElement corresponding to this Moniker.</param>
		/// <param name="relSerializer">The DomainRelationshipXmlSerializer of the relationship to which element belongs.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Can't moniker a runtime only relationship
			StateDiagramsSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "StateContainsFlowElements");
		}

		/// <summary>
		/// <see cref="DomainRelationshipXmlSerializer.Write(SerializationContext, ModelElement, XmlWriter)"/>
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// This relationship is never written by this serializer; callers must not route it
			// here.
			throw new NotSupportedException();
			}

		/// <summary>
		/// Write properties as XML attributes.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> object to pass around <see cref="T:DomainModelXSDSerializer"/> info.</param>
		/// <param name="element">ModelElement</param>
		/// <param name="writer">XmlWriter</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}

		/// <summary>
		/// Write elements (e.g. nested child elements)
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> object to pass around <see cref="T:DomainModelXSDSerializer"/> info.</param>
		/// <param name="element">ModelElement</param>
		/// <param name="writer">XmlWriter</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}
		#endregion

		#region Serializer helper methods
		/// <summary>
		/// <see cref="DomainClassXmlSerializer.CalculateQualifiedName(DomainXmlSerializerDirectory, ModelElement)"/>
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory ==  null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			// The relationship GUID doesn't mean anything and isn't a reasonable option for a relationship qualifier.
			// Create a qualifier from the dependencies, which are its names.  This works
			// if there is a single dependency between the two objects.  It will be necessary
			// to add some form of counter if multiple relationships of the same type are needed.
			StateContainsFlowElements relationship = element as StateContainsFlowElements;
			// The qualified name of the link is that of its State, so all links from one state
			// share a name; as the comment above says, this only distinguishes one such link per
			// state.
			ModelElement sourceRolePlayer = relationship.State;
			if (sourceRolePlayer != null)
			{
				DomainClassXmlSerializer sourceRolePlayerSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				return sourceRolePlayerSerializer.CalculateQualifiedName(directory, sourceRolePlayer);
			}
			return string.Empty;
		}

		/// <summary>
		/// <see cref="DomainClassXmlSerializer.GetMonikerQualifier(DomainXmlSerializerDirectory, ModelElement)"/>
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory ==  null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			// A non-StateContainsFlowElements element makes this cast null and the next line
			// throws NullReferenceException.
			StateContainsFlowElements relationship = element as StateContainsFlowElements;
			ModelElement sourceRolePlayer = relationship.State;
			if (sourceRolePlayer != null)
			{
				DomainClassXmlSerializer sourceRolePlayerSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				return sourceRolePlayerSerializer.GetMonikerQualifier(directory, sourceRolePlayer);
			}
			return string.Empty;
		}

		/// <summary>
		/// <see cref="DomainClassXmlSerializer.MonikerizeReference(SerializationContext, ModelElement, Guid, string, Store)"/>
		/// </summary>
		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			if (serializationContext ==  null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (sourceElement ==  null)
			{
				throw new ArgumentNullException("sourceElement");
			}
			// An empty moniker string is rejected with ArgumentNullException, the same as null.
			if (string.IsNullOrEmpty(monikerString))
			{
				throw new ArgumentNullException("monikerString");
			}
			if (store == null)
			{
				throw new ArgumentNullException("store");
			}
			MonikerKey monikerKey = null;
			if (SimpleMonikerResolver.IsFullyQualified(monikerString))
			{
				// The moniker is fully qualified (includes the containing element)
				monikerKey = new MonikerKey(monikerString, StateContainsFlowElements.DomainClassId, domainClassId, store);
			}
			else
		{
				// The element is not fully qualified (doesn't include the containing element)
				// Add that information to the moniker
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string sourceRolePlayerMonikerQualifier = serializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				// A relative moniker is prefixed with the source qualifier, e.g. qualifier "A" and
				// moniker "x" give the key "A/x".
				monikerKey = new MonikerKey(string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}/{1}", sourceRolePlayerMonikerQualifier, monikerString), StateContainsFlowElements.DomainClassId, domainClassId, store);
				}
			return new Moniker(monikerKey, store);
			}

		/// <summary>
		/// <see cref="DomainRelationshipXmlSerializer.SerializeReference(SerializationContext, ModelElement, ModelElement)"/>
		/// </summary>
		public override string SerializeReference(SerializationContext serializationContext, ModelElement sourceElement, ModelElement targetElement)
		{
			if (serializationContext ==  null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (sourceElement ==  null)
			{
				throw new ArgumentNullException("sourceElement");
			}
			if (targetElement ==  null)
			{
				throw new ArgumentNullException("targetElement");
			}
			// get the moniker
			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);

			// Get the moniker and the moniker qualifier.
			string targetElementMoniker = serializer.CalculateQualifiedName(serializationContext.Directory, targetElement);
			string targetElementMonikerQualifier = serializer.GetMonikerQualifier(serializationContext.Directory, targetElement);

			if (!string.IsNullOrEmpty(targetElementMonikerQualifier))
			{
				// Get the moniker qualifier for the other element and compare it with
				// the qualifier we have been provided.
				serializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string sourceRolePlayerMonikerQualifier = serializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);

				// When both elements share a qualifier, the reference is written relative: with
				// qualifier "A" and name "A/x", the +1 drops the separator and leaves "x".
				if (string.Compare(targetElementMonikerQualifier, sourceRolePlayerMonikerQualifier, StringComparison.CurrentCulture) == 0)
				{
					// We can skip the qualifier and also the path separator.
					string suffix = targetElementMoniker.Substring(targetElementMonikerQualifier.Length+1);

					// Make sure the suffix isn't itself fully qualified
					if (!SimpleMonikerResolver.IsFullyQualified(suffix))
					{
						targetElementMoniker = suffix;
			}
		}
			}
			return targetElementMoniker;
			}
		#endregion

		/// <summary>
		/// <see cref="DomainClassXmlSerializer.SerializesId"/>
		/// </summary>
		public override bool SerializesId
		{
			// No Id attribute is written or expected for this link.
			get { return false; }
		}

		/// <summary>
		/// <see cref="DomainClassXmlSerializer.UsesFullForm"/>
		/// </summary>
		public override bool UsesFullForm
		{
			get { return false; }
		}
	}
	#endregion // StateContainsFlowElementsSerializer class
}
