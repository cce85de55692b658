/*
 * Reads the flow-graph-to-comment relationship from XML for the Visual Studio modeling framework.
 * Read parses the link's attributes and then moves to the first child element.
 * ReadTargetRolePlayer turns that child into the Comment role player and sets it on the link. Any
 * further child elements go through ReadElements, and those left unhandled are reported and
 * skipped. Creating an instance matches the current element's tag against this serializer's own
 * tag or against a table of descendant relationship tags, built on first use. Writing the link or
 * a moniker to it is not supported, and its qualified name and moniker qualifier come from its
 * FlowGraph role player.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.ActivityDiagram
{
    #region FlowGraphHasCommentsSerializer
    /// <summary>
    /// Serializer for the link between a flow graph and a comment. The link is read as an element
    /// that wraps the comment it points to, and it is never written or referenced by moniker
    /// through this class.
    /// </summary>
    public class FlowGraphHasCommentsSerializer : DomainRelationshipXmlSerializer
    {
        /// <summary>
        /// Maps the XML tag of each concrete descendant relationship class to its class info. It is
        /// null until InternalTryCreateInstance first needs it, and then stays cached for the life
        /// of this serializer instance.
        /// </summary>
        private Dictionary<string, DomainClassInfo> derivedClasses;
        /// <summary>
        /// Same kind of lookup as the field above, but keyed by moniker tag. It is built lazily by
        /// TryCreateMonikerInstance.
        /// </summary>
        private Dictionary<string, DomainClassInfo> derivedClassMonikers;
                        
        /// <summary>
        /// Creates the serializer for the FlowGraphHasComments relationship.
        /// </summary>
        public FlowGraphHasCommentsSerializer()
        {
        }

        /// <summary>
        /// InternalTryCreateInstance compares this tag with the reader's local name to recognise
        /// this exact relationship. The comparison is case-sensitive and uses the current culture.
        /// </summary>
        public override string XmlTagName
        {
            [DebuggerStepThrough]
            get { return "flowGraphHasComments"; }
        }
        
        /// <summary>
        /// Returns an empty string. ConstructDerivedClassMonikersLookupTable skips any serializer
        /// whose moniker tag is null or empty.
        /// </summary>
        public override string MonikerTagName
        {
            [DebuggerStepThrough]
            get { return string.Empty; }
        }

        public override string MonikerAttributeName
        {
            [DebuggerStepThrough]
            get { return string.Empty; }
        }
        #region Read
        /// <summary>
        /// Expects the reader to sit on the relationship's own element. Attributes are read first,
        /// because ReadTargetRolePlayer must consume the first child before ReadElements sees the
        /// rest. An element with no children has no comment to link to, so it is reported as a
        /// dangling relationship.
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

            // Empty in this class, so nothing is read here unless a subclass overrides it.
            this.ReadPropertiesFromAttributes(serializationContext, element, reader);

            // If reading the attributes already failed, the body is not parsed, but the skip at
            // the end still runs.
            if (!serializationContext.Result.Failed)
            {
                if (!reader.IsEmptyElement)
                {
                    // Moves the reader onto the first child, which should be the comment element.
                    SerializationUtilities.SkipToFirstChild(reader);

                    this.ReadTargetRolePlayer(serializationContext, element, reader);

                    // The loop ends on failure, at end of input, or at the first non-element node,
                    // such as the closing tag. ReadElements consumes nothing here, so each
                    // remaining child is reported as unexpected and skipped, one per pass.
                    while (!(serializationContext.Result.Failed || reader.EOF || reader.NodeType != XmlNodeType.Element))
                    {
                        this.ReadElements(serializationContext, element, reader);

                        // Unexpected Child Element
                        if (!(serializationContext.Result.Failed || reader.EOF || reader.NodeType != XmlNodeType.Element))
                        {
                            ActivitySerializationBehaviorSerializationMessages.UnexpectedXmlElement( serializationContext, reader);
                            SerializationUtilities.Skip(reader);
                        }
                    }
                }
                else
                {
                    ActivitySerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "FlowGraphHasComments");
                }
            }
            // Runs on every path that returns normally, even after a failure. It moves the reader
            // past the relationship element so the caller carries on at the next sibling.
            SerializationUtilities.Skip(reader);
        }

        /// <summary>
        /// Scans child elements until the Comment serializer can create an instance from one.
        /// Children it cannot create are reported and skipped, so unknown elements before the
        /// comment are tolerated. The first comment created becomes the role player and is read in
        /// full. The loop then stops, and any later children are left for Read's loop.
        /// </summary>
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
            
            ModelElement linkedElement = null;
            // TryCreateInstance on this serializer may also produce an instance of a class derived
            // from Comment, so it is used only to recognise and create the element.
            DomainClassXmlSerializer linkedSerializer = serializationContext.Directory.GetSerializer(Comment.DomainClassId);
            while (!(serializationContext.Result.Failed || reader.EOF || reader.NodeType != XmlNodeType.Element))
            {
                linkedElement = linkedSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
                if (linkedElement != null)
                {
                    // Fills the Comment role, which CreateInstance left as a placeholder.
                    DomainRoleInfo.SetRolePlayer(element as ElementLink, FlowGraphHasComments.CommentDomainRoleId, linkedElement);
  
                    // The serializer is looked up again by the created element's actual class, so
                    // properties of a subclass of Comment are read as well.
                    DomainClassXmlSerializer linkedElementSerializer = serializationContext.Directory.GetSerializer(linkedElement.GetDomainClass().Id);
                    linkedElementSerializer.Read(serializationContext, linkedElement, reader);
                    break;
                }
                else
                {
                    ActivitySerializationBehaviorSerializationMessages.UnexpectedXmlElement( serializationContext, reader);
                    SerializationUtilities.Skip(reader);
                }
            }
            // Still null if no child produced a comment, for example when every child was unknown
            // or the element had no children left.
            if (linkedElement == null)
            {
                ActivitySerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "FlowGraphHasComments");
            }
        }

        /// <summary>
        /// Hook for subclasses. The base version reads no attributes.
        /// </summary>
        protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {

        }

        /// <summary>
        /// Hook for subclasses. Because the base version consumes nothing, Read treats every child
        /// after the comment as unexpected.
        /// </summary>
        protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {

        }
        #endregion Read
        #region CreateInstance
        /// <summary>
        /// Accepts either this relationship's own tag or the tag of any concrete descendant.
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
        /// Ignores this class's own tag and matches only descendant tags. The result is then cast
        /// to ElementLink.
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

        /// <summary>
        /// Returns null when the context has failed, at end of input, when the reader is not on an
        /// element, or when the tag is unknown. For example, "flowGraphHasComments" with
        /// derivedTypesOnly false creates the base link. The same tag with derivedTypesOnly true is
        /// looked up only in the descendant table.
        /// </summary>
        private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
        {
            ModelElement element = null;
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                string localName = reader.LocalName;
                if (!derivedTypesOnly && string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
                {
                    element = this.CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                    // Builds the table on the first lookup that misses the own tag.
                    if (this.derivedClasses == null)
                    {
                        this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    }
                    DomainClassInfo elementDomainClass = null;
                    if (this.derivedClasses.TryGetValue(localName, out elementDomainClass) && elementDomainClass != null)
                    {
                        // Hands creation to the serializer registered for the matched descendant
                        // class, which is expected to derive from this one.
                        FlowGraphHasCommentsSerializer derivedSerializer = serializationContext.Directory.GetSerializer(elementDomainClass.Id) as FlowGraphHasCommentsSerializer;
                        element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
                    }
                }
            }
            return element;
        }
        
        
        /// <summary>
        /// Creates the link with placeholder assignments for both roles. They are resolved later
        /// during reading, the Comment role by ReadTargetRolePlayer.
        /// </summary>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            return new FlowGraphHasComments(partition,
              RoleAssignment.CreatePlaceholderRoleAssignment(FlowGraphHasComments.FlowGraphDomainRoleId),
              RoleAssignment.CreatePlaceholderRoleAssignment(FlowGraphHasComments.CommentDomainRoleId));
        }

        /// <summary>
        /// Walks all descendants of the relationship class. It skips those whose implementation
        /// class is abstract, those with no serializer, and those whose tag is null or empty.
        /// Dictionary.Add throws if two descendants register the same tag, and keys are matched
        /// case-sensitively in the current culture.
        /// </summary>
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(FlowGraphHasComments.DomainClassId);
            ReadOnlyCollection<DomainClassInfo> derivedClassesCollection = classInfo.AllDescendants;
            if (derivedClassesCollection != null)
            {
                foreach (DomainClassInfo derivedClass in derivedClassesCollection)
                {
                    Type derivedImplementationClass = derivedClass.ImplementationClass;
                    if (!derivedImplementationClass.IsAbstract)
                    {
                        DomainClassXmlSerializer derivedElementSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
                        if (derivedElementSerializer != null)
                        {
                            string tag = derivedElementSerializer.XmlTagName;
                            if (!string.IsNullOrEmpty(tag))
                            {
                                this.derivedClasses.Add(tag, derivedClass);
                            }
                        }
                    }
                }
            }
        }

        #endregion CreateInstance
        #region Moniker
        /// <summary>
        /// Mirrors InternalTryCreateInstance for moniker elements. It first matches this class's
        /// moniker tag, then the lazily built descendant moniker table, and returns null on
        /// failure, end of input, a non-element node, or an unknown tag.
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
            Moniker moniker = null;
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                string localName = reader.LocalName;
                if (string.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
                {
                    moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                }
                else
                {
                    if (this.derivedClassMonikers == null)
                    {
                        this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
                    }
                    DomainClassInfo elementDomainClass = null;
                    if (this.derivedClassMonikers.TryGetValue(localName, out elementDomainClass) && elementDomainClass != null)
                    {
                        FlowGraphHasCommentsSerializer derivedSerializer = serializationContext.Directory.GetSerializer(elementDomainClass.Id) as FlowGraphHasCommentsSerializer;
                        moniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                    }
                }
            }
            return moniker;
        }

        /// <summary>
        /// Always throws, so a moniker can only be created through a derived serializer that
        /// overrides this method.
        /// </summary>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Unlike the element table, this one does not filter out abstract descendants. It keeps
        /// every descendant whose serializer has a non-empty moniker tag.
        /// </summary>
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(FlowGraphHasComments.DomainClassId);
            ReadOnlyCollection<DomainClassInfo> derivedClassesCollection = classInfo.AllDescendants;
            if (derivedClassesCollection != null)
            {
                foreach (DomainClassInfo derivedClass in derivedClassesCollection)
                {
                    DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
                    if (derivedSerializer != null)
                    {
                        string tag = derivedSerializer.MonikerTagName;
                        if (!string.IsNullOrEmpty(tag))
                        {
                            this.derivedClassMonikers.Add(tag, derivedClass);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes nothing to the writer. It only records a message that this link cannot be
        /// referenced by moniker.
        /// </summary>
        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
            ActivitySerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "FlowGraphHasComments");
        }
        #endregion Moniker
        #region Write
        /// <summary>
        /// Always throws, so this relationship cannot be written through this serializer.
        /// </summary>
        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Hook for subclasses. Write in this class never calls it.
        /// </summary>
        protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {

        }

        /// <summary>
        /// Hook for subclasses, likewise not reached from Write here.
        /// </summary>
        protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {

        }
        #endregion Write
        #region QualifiedName
        /// <summary>
        /// Delegates to the serializer of the FlowGraph role player, so the link's qualified name
        /// equals its flow graph's. Returns an empty string when no flow graph is set.
        /// </summary>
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

            FlowGraphHasComments relElement = element as FlowGraphHasComments;

            ModelElement sourceRolePlayer = relElement.FlowGraph;
            if (sourceRolePlayer != null)
            {
                DomainClassXmlSerializer sourceRolePlayerSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
                return sourceRolePlayerSerializer.CalculateQualifiedName(directory, sourceRolePlayer);
            }
            return string.Empty;
        }

        /// <summary>
        /// Follows the same rule as CalculateQualifiedName. The qualifier comes from the FlowGraph
        /// role player, or is an empty string when there is none.
        /// </summary>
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

            FlowGraphHasComments relElement = element as FlowGraphHasComments;

            ModelElement sourceRolePlayer = relElement.FlowGraph;
            if (sourceRolePlayer != null)
            {
                DomainClassXmlSerializer sourceRolePlayerSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
                return sourceRolePlayerSerializer.GetMonikerQualifier(directory, sourceRolePlayer);
            }
            return string.Empty;
        }
        #endregion QualifiedName
        #region Other
        /// <summary>
        /// The link's Id is neither written nor expected when reading.
        /// </summary>
        public override bool SerializesId { get { return false; } }

        /// <summary>
        /// Reports that this relationship does not use the full serialization form.
        /// </summary>
        public override bool UsesFullForm { get { return false; } }
        #endregion Other
    }
    #endregion FlowGraphHasCommentsSerializer
}
