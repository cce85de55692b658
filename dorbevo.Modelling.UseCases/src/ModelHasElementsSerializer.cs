using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.UseCases
{
    /// <summary>
    /// RelationshipSerializer for ModelHasElements.
    /// </summary>
    public class ModelHasElementsSerializer : DomainRelationshipXmlSerializer
    {
        #region Constructor, XmlTagName, MonikerTagName, MonikerAttributeName

        /// <summary>
        /// RelationshipSerializer for ModelHasElements.
        /// </summary>
        public ModelHasElementsSerializer()
            : base()
        {
        }

        /// <summary>
        /// The element's tag name.
        /// </summary>
        public override string XmlTagName
        {
            [DebuggerStepThrough]
            get { return "modelHasElements"; }
        }

        /// <summary>
        /// Name of the moniker xml element.
        /// </summary>
        public override string MonikerTagName
        {
            [DebuggerStepThrough]
            get { return String.Empty; }   //unsupported
        }

        /// <summary>
        /// Name of the moniker id attribute.
        /// </summary>
        public override string MonikerAttributeName
        {
            [DebuggerStepThrough]
            get { return String.Empty; }   //unsupported
        }
        #endregion

        #region Read
        /// <summary>
        /// Reads the ModelHasElements from the XmlReader.
        /// </summary>
        public override void Read(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
        {
            if (null == serializationContext)
            {
                throw new System.ArgumentNullException("serializationContext");
            }
            if (null == element)
            {
                throw new System.ArgumentNullException("element");
            }
            if (null == reader)
            {
                throw new System.ArgumentNullException("reader");
            }

            // The link has no attributes of its own, but the hook runs first so a derived
            // serializer can fail the read before children are touched.
            this.ReadPropertiesFromAttributes(serializationContext, element, reader);

            if (!serializationContext.Result.Failed)
            {
                if (!reader.IsEmptyElement)
                {
                    // Moves inside the link element so the first child is offered as the contained
                    // element.
                    SerializationUtilities.SkipToFirstChild(reader);

                    // The target role player must come first; anything after it goes to
                    // ReadElements or is reported as unexpected.
                    ReadTargetRolePlayer(serializationContext, element, reader);

                    while((!serializationContext.Result.Failed && !reader.EOF && 
                        reader.NodeType == System.Xml.XmlNodeType.Element))
                    {
                        ReadElements(serializationContext, element, reader);
                        // Any element that ReadElements leaves unconsumed is reported and skipped,
                        // so the loop always advances and cannot spin on one node.
                        if(!serializationContext.Result.Failed && !reader.EOF && 
                            reader.NodeType == System.Xml.XmlNodeType.Element)
                        {
                            UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                            SerializationUtilities.Skip(reader);
                        }
                    }
                }
                else
                {
                    // An empty link element carries no contained element, so the link has no
                    // target.
                    UseCasesSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ModelHasElements");
                }
            }
            // Always runs, even after a failure, so the reader ends past this link's end tag and
            // the caller resumes at the next sibling.
            SerializationUtilities.Skip(reader);
        }

        /// <summary>
        /// Reads the target role player of this relationship from the XmlReader.
        /// </summary>
        protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
        {
            if (null == serializationContext)
            {
                throw new System.ArgumentNullException("serializationContext");
            }
            if (null == element)
            {
                throw new System.ArgumentNullException("element");
            }
            if (null == reader)
            {
                throw new System.ArgumentNullException("reader");
            }
            ModelElement targetRolePlayer = null;
            // Lookup uses the base element class; its serializer creates the matching derived
            // element from the tag.
            DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(UseCaseElement.DomainClassId);
            while (!serializationContext.Result.Failed &&
                   !reader.EOF &&
                   reader.NodeType == System.Xml.XmlNodeType.Element)
            {
                // Returns null when the tag names no known element class, which leads to the skip
                // below.
                targetRolePlayer = serializer.TryCreateInstance(serializationContext, reader, element.Partition);
                if (null != targetRolePlayer)
                {
                    // The element is attached to the link before its content is read, so its own
                    // reading already sees the link.
                    DomainRoleInfo.SetRolePlayer(element as ElementLink, ModelHasElements.UseCaseElementDomainRoleId, targetRolePlayer);
                    // The serializer is looked up for the concrete class actually created, so
                    // derived elements read their own content.
                    DomainClassXmlSerializer targetRolePlayerSerializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
                    targetRolePlayerSerializer.Read(serializationContext, targetRolePlayer, reader);
                    // Only the first recognised child becomes the target; later children are left
                    // for the caller's loop.
                    break;
                }
                // Unrecognised elements before the target are reported and skipped one at a time
                // until a known one appears or input runs out.
                UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                SerializationUtilities.Skip(reader);
            }

            // Reached when no child was recognised or reading failed before one was created.
            if (null == targetRolePlayer)
            {
                UseCasesSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ModelHasElements");
            }
        }

        /// <summary>
        /// Reads all the properties of this element, which have been serialized as attributes.
        /// </summary>
        protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
        {
        }

        /// <summary>
        /// Reads this element's child elements.
        /// </summary>
        protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
        {
        }
        #endregion Read

        #region ICustomSerializeDomainRelationship implementation

        #region TryCreateInstance
        /// <summary>
        /// Attempts to create an instance of this element if the specified element markup
        /// conforms to the element markup for this type or to the element markup for any type
        /// derived from this type.
        /// </summary>
        public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
        {
            if (null == serializationContext)
            {
                throw new ArgumentNullException("serializationContext");
            }
            if (null == reader)
            {
                throw new ArgumentNullException("reader");
            }
            if (null == partition)
            {
                throw new ArgumentNullException("partition");
            }

            return InternalTryCreateInstance(serializationContext, reader, partition, false);
        }

        /// <summary>
        /// Attempts to create an instance of this element if the specified element markup
        /// conforms to the element markup for any type derived from this type.
        /// </summary>
        public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
        {
            if (null == serializationContext)
            {
                throw new ArgumentNullException("serializationContext");
            }
            if (null == reader)
            {
                throw new ArgumentNullException("reader");
            }
            if (null == partition)
            {
                throw new ArgumentNullException("partition");
            }

            return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
        }

        private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition, bool derivedTypesOnly)
        {
            ModelElement instance = null;
            // Returns null without consuming input when reading has already failed, the reader is
            // at end, or it is not on an element.
            if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element))
            {
                string tag = reader.LocalName;
                // When only derived types are wanted, this class's own tag is skipped and the
                // lookup of derived tags decides.
                if (!derivedTypesOnly && string.Compare(tag, this.XmlTagName, StringComparison.CurrentCulture) == 0)
                {
                    instance = CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                    // Built lazily on the first tag that is not this class's own, then cached for
                    // the life of this serializer.
                    if (null == derivedClasses)
                    {
                        ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    }
                    DomainClassInfo dci = null;
                    if (derivedClasses.TryGetValue(tag, out dci) && (null != dci))
                    {
                        // The "as" cast yields null if the registered serializer is of another
                        // type, and CreateInstance would then throw.
                        ModelHasElementsSerializer derivedSerializer = serializationContext.Directory.GetSerializer(dci.Id) as ModelHasElementsSerializer;
                        instance = derivedSerializer.CreateInstance(serializationContext, reader, partition);
                    }
                }
            }
            return instance;
        }

        private Dictionary<string, DomainClassInfo> derivedClasses;

        /// <summary>
        /// Creates an instance of this type.
        /// </summary>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
        {
            // Both ends start as placeholders; the element end is filled by ReadTargetRolePlayer
            // and the model end by the caller that owns the link.
            RoleAssignment[] roleAssignmentsArg = new RoleAssignment[]{
                RoleAssignment.CreatePlaceholderRoleAssignment(ModelHasElements.UseCaseModelDomainRoleId),
                RoleAssignment.CreatePlaceholderRoleAssignment(ModelHasElements.UseCaseElementDomainRoleId)
            };

            return new ModelHasElements(partition, roleAssignmentsArg);
        }
        
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            // Tags are compared with the current culture, matching the string.Compare used for
            // this class's own tag.
            derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo dci = domainDataDirectory.GetDomainClass(ModelHasElements.DomainClassId);
            System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> descendants = dci.AllDescendants;
            if (null != descendants)
            {
                foreach (DomainClassInfo derivedDomainClass in descendants)
                {
                    // Abstract classes cannot be instantiated, so their tags are left out and such
                    // markup falls through to a null result.
                    if (derivedDomainClass.ImplementationClass.IsAbstract)
                    {
                        continue;
                    }
                    DomainClassXmlSerializer xmlSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);

                    if (null != xmlSerializer)
                    {
                        string tagName = xmlSerializer.XmlTagName;
                        if (!string.IsNullOrEmpty(tagName))
                        {
                            // Add throws on a duplicate tag, so each concrete derived class must
                            // have a distinct non-empty XmlTagName.
                            derivedClasses.Add(tagName, derivedDomainClass);
                        }
                    }
                }
            }
        }
        #endregion //TryCreateInstance

        #region CreateMonikerInstance
        /// <summary>
        /// Attempts to create an instance (or update an instance) of this element by processing the specified 
        /// element markup if the specified element conforms to the element markup for this type or to the element 
        /// markup for any type derived from this type.
        /// </summary>
        public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            if (null == serializationContext)
            {
                throw new ArgumentNullException("serializationContext");
            }
            if (null == reader)
            {
                throw new ArgumentNullException("reader");
            }
            if (null == sourceRolePlayer)
            {
                throw new ArgumentNullException("sourceRolePlayer");
            }
            if (null == partition)
            {
                throw new ArgumentNullException("partition");
            }

            Moniker instance = null;
            if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element))
            {
                string tag = reader.LocalName;
                if (string.Compare(tag, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
                {
                    instance = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                }
                else
                {
                    // An empty MonikerTagName never equals a real element name, so every call
                    // reaches the lookup of derived classes' moniker tags.
                    if (null == derivedClassMonikers)
                    {
                        ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
                    }
                    DomainClassInfo dci = null;
                    if (derivedClassMonikers.TryGetValue(tag, out dci) && (null != dci))
                    {
                        // The "as" cast yields null if the registered serializer is not a
                        // ModelHasElementsSerializer, and the next call would then throw.
                        ModelHasElementsSerializer derivedSerializer = serializationContext.Directory.GetSerializer(dci.Id) as ModelHasElementsSerializer;
                        instance = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                    }
                }
            }

            return instance;
        }

        /// <summary>
        /// Creates an instance (or updates an instance) of this type by processing the specified element markup.
        /// </summary>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            // Monikers are unsupported for this link, so any path that reaches this override for
            // this exact type fails.
            throw new System.NotSupportedException();
        }

        private Dictionary<string, DomainClassInfo> derivedClassMonikers;

        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            // Built once per serializer instance on the first moniker lookup; later calls reuse
            // it, so classes registered afterwards are not seen.
            derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo thisClass = domainDataDirectory.GetDomainClass(ModelHasElements.DomainClassId);
            System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> descendants = thisClass.AllDescendants;
            if (null != descendants)
            {
                foreach (DomainClassInfo derivedDomainClass in descendants)
                {
                    // Unlike the tag-name table, abstract classes are not skipped here; only an
                    // empty moniker tag name keeps a class out.
                    DomainClassXmlSerializer xmlSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);

                    if (null != xmlSerializer)
                    {
                        string monikerTagName = xmlSerializer.MonikerTagName;
                        if (!string.IsNullOrEmpty(monikerTagName))
                        {
                            // Dictionary.Add throws if two derived classes share a moniker tag
                            // name, so moniker tags must be unique across descendants.
                            derivedClassMonikers.Add(monikerTagName, derivedDomainClass);
                        }
                    }
                }
            }
        }

        #endregion //CreateMonikerInstance

        #region WriteMoniker
        /// <summary>
        /// Writes a moniker for the specified element as xml. This element does not support moniker.
        /// </summary>
        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, 
                                          System.Xml.XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
            // Reports an error instead of throwing, so a write that meets this link records the
            // problem and goes on.
            UseCasesSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ModelHasElements");
        }
        #endregion

        #region Write
        /// <summary>
        /// Writing this element is not supported. Instead, this relationship will be serialized as part
        /// of its source's file.
        /// </summary>
        public override void Write(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, RootElementSettings rootElementSettings)
        {
            // The link is written inside its model's markup, so writing it on its own is rejected.
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Writes all properties of this element that are serialized as attributes.
        /// </summary>
        protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
        {
        }

        /// <summary>
        /// Writes all child elements of this element.
        /// </summary>
        protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
        {
        }
        #endregion Write

        #region CalculateQualifiedName

        /// <summary>
        /// Called when calculating the qualified name of the specified ModelHasElements.
        /// This method returns the qualified name of the source role player, or an empty string if there is none.
        /// </summary>
        /// <param name="directory">The xml serializer directory.</param>
        /// <param name="element">The model element.</param>
        /// <returns>The qualified name of the source role player, or an empty string.</returns>
        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            if (null == directory)
            {
                throw new ArgumentNullException("directory");
            }
            if (null == element)
            {
                throw new ArgumentNullException("element");
            }

            // The "as" cast gives null for an element that is not a ModelHasElements, and the next
            // line would then throw.
            ModelHasElements rel = element as ModelHasElements;
            ModelElement sourceRolePlayer = rel.UseCaseModel;

            // A link whose model end is not set yet has no qualified name, so an empty string is
            // returned.
            if (null != sourceRolePlayer)
            {
                DomainClassXmlSerializer sourceRolePlayerSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
                return sourceRolePlayerSerializer.CalculateQualifiedName(directory, sourceRolePlayer);
            }
            return string.Empty;
        }

        #endregion //CalculateQualifiedName

        #region GetMonikerQualifier

        /// <summary>
        /// Called when calculating the qualifier of the moniker of the specified ModelHasElements.
        /// This method returns the moniker qualifier of the source role player, or an empty string if there is none.
        /// </summary>
        /// <param name="directory">The xml serializer directory.</param>
        /// <param name="element">The model element.</param>
        /// <returns>The moniker qualifier of the source role player, or an empty string.</returns>
        public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            if (null == directory)
            {
                throw new ArgumentNullException("directory");
            }
            if (null == element)
            {
                throw new ArgumentNullException("element");
            }

            // Same cast as in CalculateQualifiedName; a non-ModelHasElements element throws on the
            // next line.
            ModelHasElements rel = element as ModelHasElements;
            ModelElement sourceRolePlayer = rel.UseCaseModel;

            // The qualifier is taken from the owning model, since the link has no moniker of its
            // own.
            if (null != sourceRolePlayer)
            {
                DomainClassXmlSerializer sourceRolePlayerSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
                return sourceRolePlayerSerializer.GetMonikerQualifier(directory, sourceRolePlayer);
            }
            return string.Empty;
        }

        #endregion //GetMonikerQualifier

        #region SerializesId, UsesFullForm

        /// <summary>
        /// Does not serialize its id.
        /// </summary>
        public override bool SerializesId
        {
            get
            {
                // No id is written, so the link cannot be referenced elsewhere in the file.
                return false;
            }
        }

        /// <summary>
        /// Does not use full form markup when writing this element.
        /// </summary>
        public override bool UsesFullForm
        {
            get
            {
                // Short form: the link is written without a wrapping element of its own around the
                // contained element.
                return false;
            }
        }

        #endregion //SerializesId, UsesFullForm

        #endregion //ICustomSerializeDomainRelationship implementation
    }
}
