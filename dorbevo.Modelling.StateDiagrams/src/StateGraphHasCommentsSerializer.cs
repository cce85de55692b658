using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// Reads the link between a state graph and one of its comments, which is embedded in the state
	/// graph's XML. Moniker creation, moniker writing and standalone writing are not supported, so
	/// the link is only ever restored as part of its parent.
	/// </summary>
	public class StateGraphHasCommentsSerializer : DomainRelationshipXmlSerializer
	{
		/// <summary>
		/// Both tables are built lazily on first use and then reused by this serializer instance.
		/// Keys use current-culture comparison to match the string.Compare calls that probe them.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Default constructor for StateGraphHasCommentsSerializer.
		/// </summary>
		public StateGraphHasCommentsSerializer()
		{
		}

		#region Overrides
		/// <summary>
		/// Calculates the name of the XML element corresponding to StateGraphHasComments.
		/// </summary>
		public override string XmlTagName
		{
			// This tag name is also the key that InternalTryCreateInstance compares against when
			// deciding whether to create the base link.
			[System.Diagnostics.DebuggerStepThrough]
			get { return "stateGraphHasComments"; }
		}
		/// <summary>
		/// Returns the name of the Moniker element of StateGraphHasComments.
		/// </summary>
		public override string MonikerTagName
		{
			// An empty moniker tag means this link can never be referenced from elsewhere in the
			// file.
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}
		/// <summary>
		/// Returns the name of the Moniker attribute of StateGraphHasComments.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Read the XML corresponding to the StateGraphHasComments from the reader and stores it in the passed in instance of StateGraphHasComments.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read from.</param>
		/// <param name="element">instance of StateGraphHasComments that should be populated based on the supplied XML.</param>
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
			// Reading stops here if the attribute pass has already marked the result as failed.
			// The trailing Skip still runs so that the reader position stays consistent.
			if (!serializationContext.Result.Failed)
			{
				// Skip over all of the attributes
				if (!reader.IsEmptyElement)
				{
					// The reader moves onto the first child element, so the loop conditions below
					// see the child and not the link's own start tag.
					SerializationUtilities.SkipToFirstChild(reader);
					// Read target role player element(s)
					ReadTargetRolePlayer(serializationContext, element, reader);

					// Check exit criteria
					while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
					{
						// Read in any "standard" sub-elements
						ReadElements(serializationContext, element, reader);
						// Check for unknown role names
						if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
						{
							// Any element that ReadElements left unconsumed is reported and
							// skipped, so a single unknown child never stops the rest from
							// loading.
							StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					} // Exit conditions: serializationContext.Result.Failed || reader.EOF || (reader.NodeType != XmlNodeType.Element)
				}
				else
				{
					// An element with no children cannot name its comment, so an empty tag is
					// reported as a dangling link rather than failing the load.
					StateDiagramsSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "StateGraphHasComments");
				}
			}
			// XmlReader needs to point after the start tag of the element being de-serialized.
			// Ensure this by 'skipping' (only if the current node is an Element).
			SerializationUtilities.Skip(reader);
		}
		
		/// <summary>
		/// Reads the XML corresponding to the linked relationship's roles from the reader and creates model element instances accordingly.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">StateGraphHasComments instance to hook up plugged roles to.</param>
		/// <param name="reader">XmlReader to read from.</param>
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

			// Role base element serializer convention
			ModelElement instance = null;
            // The Comment base serializer is used so that it can pick the right concrete comment
            // class from the element's tag.
            DomainClassXmlSerializer roleSerializer = serializationContext.Directory.GetSerializer(Comment.DomainClassId);
			while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				instance = roleSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if ( instance != null)
				{
                    // The comment role is set before the comment's own content is read, so the
                    // comment is already attached when its serializer runs.
                    DomainRoleInfo.SetRolePlayer(element as ElementLink, StateGraphHasComments.CommentDomainRoleId, instance);
                    DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(instance.GetDomainClass().Id);
                    // The serializer is looked up by the created instance's actual class rather
                    // than by Comment, so a subclass of Comment created by TryCreateInstance is
                    // read with its own rules.
                    derivedSerializer.Read(serializationContext, instance, reader);
					// Only the first recognised child becomes the comment. Any further elements
					// are left for the loop in Read, which reports them as unexpected.
					break; // Exit loop
				}
				else
				{
					StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
				}
			}
			// This is still null if no child could be turned into a comment, either because the
			// element had no children or because every child was skipped as unexpected. The link
			// is then reported as dangling.
			if (instance == null)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "StateGraphHasComments");
			}
		}

		/// <summary>
		/// Reads the properties of potentially multiple model element instances from XML attributes. Elements are created and property values are set on the created instances.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">instance of ModelElement that should be populated.</param>
		/// <param name="reader">XmlReader to read from.</param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}

		/// <summary>
		/// Reads the XML corresponding to the relationship from the reader and creates model element instances accordingly.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">instance of StateGraphHasComments that should be populated based on the supplied XML.</param>
		/// <param name="reader">XmlReader to read from.</param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}

		#region Creation of instances

		/// <summary>
		/// Creates the appropriate DomainClass instance for an XML element corresponding to StateGraphHasComments.
		/// </summary>
		/// <remarks>The instance is not fully initialized.</remarks>
		/// <param name="serializationContext">Serialization context.</param>
        /// <param name="reader">XmlReader to read from.</param>
		/// <param name="partition">Partition to create instance in.</param>
		/// <returns>Created instance of appropriate implementation of StateGraphHasComments or null.</returns>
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
		/// Creates an instance for an XML element corresponding to this class or one of its derived classes.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="reader">XmlReader to read from.</param>
        /// <param name="partition">Partition to create instance in.</param>
		/// <returns>Created instance of this class or one of its derived classes.</returns>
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
			// This stays null unless the reader is on an element whose name matches this class or
			// a registered derived class.
			ModelElement instance = null;

			// Exit criteria - serialization has failed | EOF has been reached | Element node has been reached.
            if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string localName = reader.LocalName;
				// When derivedTypesOnly is true, the base tag is deliberately ignored, so only
				// subclasses can match. TryCreateDerivedInstance relies on this.
				if (!derivedTypesOnly && (string.Compare(localName, XmlTagName, StringComparison.CurrentCulture) == 0))
				{
					instance = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Check to see if we have a Derived class with an xmlTagName that matches the current element name in the reader.
					// The first time, ConstructDerivedClassesLookupTable constructs a lookup table which is then used on
					// subsequent calls to optimize perf.
                    if (this.derivedClasses == null)
                    {
                        // The table depends on the domain data directory of the first partition
                        // that is passed in, and it is not rebuilt for later calls.
                        ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    }
                    DomainClassInfo derivedClass = null;
                    // A tag that is neither this link's tag nor a known derived tag leaves the
                    // instance null, and callers treat null as an element they do not recognise.
                    if (this.derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null)
                    {
                        // The derived serializer is cast to this type so that its protected
                        // CreateInstance can be called directly. Each derived class then builds
                        // its own link type.
                        StateGraphHasCommentsSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as StateGraphHasCommentsSerializer;
                        instance = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return instance;
		}
		
        /// <summary>
        /// Create a model element instance of the appropriate implementation for an XML element corresponding to the relationship.
        /// </summary>
		/// <remarks>The instance is not fully initialized.</remarks>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="reader">XmlReader to read from.</param>
        /// <param name="partition">Partition to create instance in.</param>
        /// <returns>Created instance.</returns>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
			// Both role players start as placeholders, so the link can exist before either end is
			// known. ReadTargetRolePlayer later fills the comment role, and the state graph role
			// is left for the surrounding load to assign.
			return new StateGraphHasComments(partition, new RoleAssignment[] { RoleAssignment.CreatePlaceholderRoleAssignment(StateGraphHasComments.StateGraphDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(StateGraphHasComments.CommentDomainRoleId) });
        }

		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
            // Only derived classes with a concrete implementation, a registered serializer and a
            // non-empty tag are entered. Dictionary.Add throws if two derived serializers share a
            // tag name.
            derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(StateGraphHasComments.DomainClassId);
            ReadOnlyCollection<DomainClassInfo> allDerivedDomainClasses = domainClass.AllDescendants;
            if (allDerivedDomainClasses != null)
            {
                foreach (var d in allDerivedDomainClasses)
                {
                    Type implementationClass = d.ImplementationClass;
                    // Abstract classes are left out because they cannot be instantiated from XML.
                    if (!implementationClass.IsAbstract)
                    {
                        DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(d.Id);
                        if (serializer != null)
                        {
                            // A derived serializer with no tag name cannot be matched from XML, so
                            // it is not entered.
                            string xmlName = serializer.XmlTagName;
                            if (!string.IsNullOrEmpty(xmlName))
                            {
                                this.derivedClasses.Add(xmlName, d);
                            }
                        }
                    }
                }
            }
        }
		#endregion

		#region Moniker related methods
		/// <summary>
		/// Create a Moniker instance corresponding to the XmlReader which is currently pointing to an existing instance of StateGraphHasComments.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read from.</param>
		/// <param name="sourceRolePlayer">role player for the StateGraphHasComments instance.</param>
		/// <param name="relDomainClassId">DomainClass Id of StateGraphHasComments instance.</param>
		/// <param name="partition">Partition to create moniker element in.</param>
		/// <returns>Created instance of the appropriate DomainClass among StateGraphHasComments and its derived types.</returns>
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
			// Exit criteria - serialization has failed | EOF has been reached | Element node has been reached.
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string localName = reader.LocalName;
				// MonikerTagName is empty here, so an ordinary element name never matches this
				// branch. Only derived classes with their own moniker tag can produce a moniker.
				if (string.Compare(localName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Check to see if we have a Derived class with an xmlTagName that matches the current element name in the reader.
					// The first time, ConstructDerivedClassMonikersLookupTable constructs a lookup table which is then used on
					// subsequent calls to optimize perf.
					if (this.derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClass = null;
					if (this.derivedClassMonikers.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
                        StateGraphHasCommentsSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as StateGraphHasCommentsSerializer;
						moniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return moniker;
		}

		/// <summary>
		/// Create a Moniker instance corresponding to the XmlReader which is currently pointing to an existing instance of StateGraphHasComments.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read from.</param>
		/// <param name="sourceRolePlayer">role player for the StateGraphHasComments instance.</param>
		/// <param name="relDomainClassId">DomainClass Id of StateGraphHasComments instance.</param>
		/// <param name="partition">Partition to create moniker element in.</param>
		/// <returns>Created moniker.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Links of this type have no moniker form, and this call throws instead of returning a
			// reference.
			throw new NotSupportedException();
		}

		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
            // Unlike the instance table, this one does not filter out abstract classes. A derived
            // class is entered only when its serializer declares a non-empty moniker tag, and
            // duplicate tags make Add throw.
            derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(StateGraphHasComments.DomainClassId);
            ReadOnlyCollection<DomainClassInfo> allDerivedDomainClasses = domainClass.AllDescendants;
            if (allDerivedDomainClasses != null)
            {
                foreach (DomainClassInfo d in allDerivedDomainClasses)
                {
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(d.Id);
					if (serializer != null)
					{
						string monikerName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerName))
						{
							this.derivedClassMonikers.Add(monikerName, d);
						}
					}
				}
			}
		}
		#endregion

		#region Serialization

		/// <summary>
        /// Writes the Moniker Xml corresponding to a StateGraphHasComments instance.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">An instance of StateGraphHasComments.</param>
        /// <param name="writer">XmlWriter to write to.</param>
		/// <param name="sourceRolePlayer">role player for the StateGraphHasComments instance.</param>
		/// <param name="relSerializer">The serializer for the relationship this role player is actually connected to.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Writing a reference to this link is reported as a serialization error, and nothing
			// is written.
			StateDiagramsSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "StateGraphHasComments");
		}

		/// <summary>
		/// Writes StateGraphHasComments to an XmlWriter.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">An instance of StateGraphHasComments.</param>
		/// <param name="writer">XmlWriter to write to.</param>
		/// <param name="rootElementSettings">If element is root, this specifies additional namespace data, null otherwise.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// A link of this type cannot be written as its own element, and calling this always
			// throws.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Writes an instance of StateGraphHasComments in non-root mode. The instance is written out as a set of attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">An instance of StateGraphHasComments.</param>
		/// <param name="writer">XmlWriter to write to.</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}

		/// <summary>
		/// Writes out all embedded XML elements corresponding to elements in the specified relationship instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The relationship to be serialized.</param>
		/// <param name="writer">XmlWriter to write to.</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}

		/// <summary>
		/// Calculates the qualified name of an instance of StateGraphHasComments.
		/// </summary>
		/// <param name="directory">Serializer directory.</param>
		/// <param name="element">An instance of StateGraphHasComments.</param>
		/// <returns>Qualified name of the instance.</returns>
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

			StateGraphHasComments instance = element as StateGraphHasComments;
			// The qualified name is taken from the owning state graph, so a link without a state
			// graph gets an empty name. The cast assumes that the element is a
			// StateGraphHasComments, and any other type leads to a null dereference.
			ModelElement stateGraph = instance.StateGraph;
			if (stateGraph != null)
			{
				DomainClassXmlSerializer sourceSerializer = directory.GetSerializer(stateGraph.GetDomainClass().Id);
				return sourceSerializer.CalculateQualifiedName(directory, stateGraph);
			}
			return String.Empty;
		}

		/// <summary>
		/// Calculates the actual serializer to be used for monikerizing an instance of StateGraphHasComments.
		/// This is of interest only if the Moniker or MonikerTag attribute is specified for the relationship.
		/// </summary>
		/// <example>
		/// If the given relationship and its sub-type are both marked for monikerization, and an instance of the
		/// sub-type is being monikerized, return the serializer corresponding to the sub-type.
		/// </example>
		/// <param name="directory">Serializer directory.</param>
		/// <param name="element">An instance of StateGraphHasComments.</param>
		/// <returns>Actual serializer to be used for monikerizing an instance of StateGraphHasComments.</returns>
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

			StateGraphHasComments instance = element as StateGraphHasComments;
			// The moniker qualifier is delegated to the state graph's serializer in the same way,
			// and it is empty when no state graph is attached.
			ModelElement stateGraph = instance.StateGraph;
			if (stateGraph != null)
			{
				DomainClassXmlSerializer sourceSerializer = directory.GetSerializer(stateGraph.GetDomainClass().Id);
				return sourceSerializer.GetMonikerQualifier(directory, stateGraph);
			}
			return String.Empty;
		}

		/// <summary>
		/// This method states if the relationship is inlined (i.e. does not have separate XML Elements for each relationship instance,
		/// the relationship is expected to be serialized in the elements relating to the role player(s)) or not.
		/// </summary>
		public override bool SerializesId
		{
			// No id attribute is written or expected for this link, because it is identified only
			// by its position inside the parent.
			get { return false; }
		}

		/// <summary>
		/// This method states if the XmlTags should be generated with the QualifiedDomainClassName or just
		/// the root QualifiedDomainClassName.
		/// </summary>
		public override bool UsesFullForm
		{
			// False means tags use the short name and not the fully qualified domain class name.
			get { return false; }
		}
		#endregion
		
		#endregion
	}
}
