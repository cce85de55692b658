namespace dorbevo.Modelling.ActivityDiagram
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Xml;
    using Microsoft.VisualStudio.Modeling;
    /// <summary>
    /// Actor serializer class.
    /// </summary>
    public class ActorSerializer : NamedElementSerializer
    {
        private Dictionary<string, DomainClassInfo> derivedClasses;
        private Dictionary<string, DomainClassInfo> derivedClassMonikers;
        #region Constructor
        public ActorSerializer()
            : base()
        {
        }
        #endregion
        #region Overridden properties and methods
        /// <summary>
        /// Determines the XML element name to read and write for ModelElements serialized with this instance of the serializer.
        /// </summary>
        public override string XmlTagName
        {
            [DebuggerStepThrough]
            get { return "actor"; }
        }
        /// <summary>
        /// Determines the XML element name to read and write for Monikers of elements serialized with this instance of the serializer.
        /// </summary>
        public override string MonikerTagName
        {
            [DebuggerStepThrough]
            get { return "actorMoniker"; }
        }
        /// <summary>
        /// Determines the XML attribute name to read and write for the Moniker of elements serialized with this instance of the serializer.
        /// </summary>
        public override string MonikerAttributeName
        {
            [DebuggerStepThrough]
            get { return "name"; }
        }
        /// <summary>
        /// Reads a ModelElement of type Actor.
        /// </summary>
        /// <remarks>The XmlReader is positioned at tag that represents the element.</remarks>
        /// <exception cref="ArgumentNullException"><paramref name="serializationContext"/> is <see langword="null"/>.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="element"/> is <see langword="null"/>.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="reader"/> is <see langword="null"/>.</exception>
        public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            #region Contracts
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
            #endregion
            #region Read attributes
            this.ReadPropertiesFromAttributes(serializationContext, element, reader);
            #endregion
            #region Read elements
            // Skip to first child element
            if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
            {
                SerializationUtilities.SkipToFirstChild(reader);
                // Loop until a non-element node (normally the end tag) is reached; each pass lets
                // ReadElements consume what it recognises before anything is flagged as
                // unexpected.
                while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                {
                    this.ReadElements(serializationContext, element, reader);
                    // An element still current after ReadElements was not recognised by this
                    // serializer or its base, so it is reported and skipped rather than aborting
                    // the whole read.
                    if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                    {
                        ActivitySerializationBehaviorSerializationMessages.UnexpectedXmlElement(
                            serializationContext,
                            reader);
                        SerializationUtilities.Skip(reader);
                    }
                }
            }
            #endregion
            SerializationUtilities.Skip(reader);
        }
        /// <summary>
        /// Reads the sub elements of the current element.
        /// </summary>
        /// <param name="serializationContext"><see cref="SerializationContext"/> for serialization process.</param>
        /// <param name="element"><see cref="ModelElement"/> being deserialized.</param>
        /// <param name="reader"><see cref="XmlReader"/> to inspect.</param>
        protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            // Base properties are read first, so the flowElements wrapper is only checked once the
            // base has consumed the child elements it owns.
            base.ReadElements(serializationContext, element, reader);
            // The cast yields null for a non-Actor element; ReadChildElements then relies on it
            // only if a flowElements wrapper is present.
            Actor actor = element as Actor;
            // Try to deserialize child elements nested within this XML fragment
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                ReadChildElements(serializationContext, actor, reader);
            }
        }
        private static void ReadChildElements(SerializationContext serializationContext, Actor element, XmlReader reader)
        {
            // Read flowElements element
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element && string.Compare(reader.LocalName, "flowElements", StringComparison.CurrentCulture) == 0)
            {
                // An empty wrapper is skipped as a whole, because descending into it would consume
                // the element that follows it.
                if (reader.IsEmptyElement)
                {
                    SerializationUtilities.Skip(reader);
                    return;
                }
                SerializationUtilities.SkipToFirstChild(reader);
                ReadActorHasFlowElementsInstances( serializationContext, element, reader);
                // Finish with wrapper element
                SerializationUtilities.Skip(reader);
            }
        }
        private static void ReadActorHasFlowElementsInstances(SerializationContext serializationContext, Actor element, XmlReader reader)
        {
            #region Contracts
            Debug.Assert(serializationContext != null);
            Debug.Assert(element != null);
            Debug.Assert(reader != null);
            #endregion
            // Each pass must consume exactly one child element or the reader would stop advancing;
            // every branch below ends by reading or skipping the current element.
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                DomainClassXmlSerializer flowElementSerializer = serializationContext.Directory.GetSerializer(FlowElement.DomainClassId);
                // The flow element serializer returns null when the tag names neither a flow
                // element nor a derived class, and the relationship form is then tried.
                FlowElement child = flowElementSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as FlowElement;


                if (child != null)
                {
                    // The link is added before the child's content is read, so the child already
                    // has its actor parent while its own properties and nested elements are being
                    // deserialized.
                    element.FlowElements.Add(child);
                    DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(child.GetDomainClass().Id);
                    childSerializer.Read(serializationContext, child, reader);
                }
                else
                {
                    Type relLinkType = typeof(ActorHasFlowElements);
                    DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(ActorHasFlowElements.DomainClassId) as DomainRelationshipXmlSerializer;
                    ActorHasFlowElements rel = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ActorHasFlowElements;

                    if (rel != null)
                    {
                        // A plain ActorHasFlowElements link written in long form is reported but
                        // still read; only subclasses of the link are expected in that form.
                        if (rel.GetType() == relLinkType)
                        {
                            ActivitySerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(
                                serializationContext,
                                 reader,
                                typeof(ActorHasFlowElements));
                        }

                        // The actor role is set before Read so the link is attached to this actor
                        // while its content is deserialized.
                        DomainRoleInfo.SetRolePlayer(rel, ActorHasFlowElements.ActorDomainRoleId, element);

                        DomainClassXmlSerializer relRolePlayerSerializer = serializationContext.Directory.GetSerializer(rel.GetDomainClass().Id);
                        relRolePlayerSerializer.Read(serializationContext, rel, reader);
                    }
                    else
                    {
                        // A tag that is neither a flow element nor a link is skipped without a
                        // message, which keeps the loop moving forward.
                        SerializationUtilities.Skip(reader);
                    }
                }

            }
        }
        #endregion
        #region TryCreateInstance/CreateInstance methods
        /// <summary>
        /// Creates an instance of the ModelElement subclass type supported by the current instance of the serializer.
        /// </summary>
        /// <remarks>This method is called by an overload of the TryCreateInstance method that expects Xml.</remarks>
        /// <exception cref="ArgumentNullException"><paramref name="serializationContext"/> is <see langword="null"/>.</exception> 
        /// <exception cref="ArgumentNullException"><paramref name="reader"/> is <see langword="null"/>.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="partition"/> is <see langword="null"/>.</exception>
        public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            #region Contracts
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

            #endregion
            ModelElement instance = null;
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                string elementName = reader.LocalName;
                // A tag that matches this serializer's own name creates a plain Actor; any other
                // tag is looked up among the non-abstract derived classes.
                if (string.Compare(elementName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
                {
                    instance = this.CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                    #region Initialize derived classes lookup table
                    // The lookup table is built lazily on first use and then cached on this
                    // serializer instance for later reads.
                    if (this.derivedClasses == null)
                    {
                        this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    }
                    #endregion
                    DomainClassInfo actualClass = null;
                    // An unknown tag leaves instance null, which tells callers this serializer
                    // does not handle the element.
                    if (this.derivedClasses.TryGetValue(elementName, out actualClass) && (actualClass != null))
                    {
                        // The serializer registered for the derived class creates the element, so
                        // a subclass tag such as one for a subclass of Actor yields an element of
                        // that subclass type.
                        ActorSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(actualClass.Id) as ActorSerializer;
                        instance = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
                    }
                }
            }
            return instance;
        }
        /// <summary>
        /// Creates an instance of the ModelElement subclass type supported by the current instance of the serializer when passed name or Xml.
        /// </summary>
        /// <remarks>This method is called by an overload of the TryCreateInstance method that expects Xml.</remarks>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            return new Actor(partition);
        }
        /// <summary>
        /// Maps each concrete descendant's XML tag name to its domain class; abstract classes are
        /// left out because they cannot be instantiated from XML.
        /// </summary>
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

            DomainClassInfo baseClass = domainDataDirectory.GetDomainClass(Actor.DomainClassId);
            System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = baseClass.AllDescendants;
            if (allDescendants != null)
            {
                foreach (DomainClassInfo classInfo in allDescendants)
                {
                    //If this is abstract, skip it.
                    System.Type classType = classInfo.ImplementationClass;
                    if (!classType.IsAbstract)
                    {
                        DomainClassXmlSerializer xmlSerializer = serializationContext.Directory.GetSerializer(classInfo.Id);

                        if (xmlSerializer != null)
                        {
                            string tagName = xmlSerializer.XmlTagName;
                            // Descendants with no tag name cannot be matched against XML, so they
                            // are not added.
                            if (!string.IsNullOrEmpty(tagName))
                            {
                                // Dictionary.Add throws if two descendants share a tag name, so
                                // tag names must be unique across the Actor hierarchy.
                                this.derivedClasses.Add(tagName, classInfo);
                            }

                        }

                    }


                }
            }
        }

        #region Monikers

        /// <summary>
        /// Attempts to create a <see cref="Moniker"/> instance which represents a <see cref="ModelElement"/> of the type supported by the current
        /// serializer instance.
        /// </summary>
        /// <remarks>If it returns <see langword="null"/>, then the passed parameters should not be used to create that <see cref="Moniker"/>.</remarks>
        /// <param name="reader">An <see cref="XmlReader"/> inspect.</param>
        /// <returns>A new <see cref="Moniker"/> instance of the ModelElement subclass type supported by the current instance of 
        /// the serializer if the <see cref="XmlReader"/> identifies one, and <see langword="null" /> otherwise.</returns>
        /// <param name="serializationContext"><see cref="SerializationContext"/> for serialization process.</param>
        /// <param name="sourceRolePlayer">The source role player of the relationship containing the Moniker element.</param>
        /// <param name="partition">The <see cref="Partition"/> containing the new <see cref="Moniker"/>.</param>
        /// <param name="relDomainClassId">The Id of the relationship type that Monikerizes this element.</param>
        /// <exception cref="ArgumentNullException"><paramref name="serializationContext"/> is <see langword="null"/>.</exception> 
        /// <exception cref="ArgumentNullException"><paramref name="reader"/> is <see langword="null"/>.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="sourceRolePlayer"/> is <see langword="null"/>.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="partition"/> is <see langword="null"/>.</exception>
        public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            #region Contracts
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
            #endregion
            Moniker monikerInstance = null;
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                string elementName = reader.LocalName;
                if (string.Compare(elementName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
                {
                    monikerInstance = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                }
                else
                {
                    #region Initialize derived classes lookup table
                    // The moniker table is cached separately from the element table, because it
                    // covers abstract descendants as well and is keyed by moniker tag name.
                    if (this.derivedClassMonikers == null)
                    {
                        this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
                    }
                    #endregion
                    DomainClassInfo actualClass = null;
                    if (this.derivedClassMonikers.TryGetValue(elementName, out actualClass) && (actualClass != null))
                    {
                        ActorSerializer derivedClassMonikerSerializer = serializationContext.Directory.GetSerializer(actualClass.Id) as ActorSerializer;
                        monikerInstance = derivedClassMonikerSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                    }
                }
            }
            return monikerInstance;
        }
        /// <summary>
        /// Creates an instance of the <see cref="Moniker"/> subclass that will have the properties read from the <see cref="XmlReader"/>.
        /// If the returned value is <see langword="null"/>, then the deserialization process assumes that <paramref name="relDomainClassId"/> was serialized using a reference.
        /// A returned value of <see langword="null"/> is not an error.
        /// </summary>
        /// <remarks>This method is called by an overload of the TryCreateMonikerInstance method that expects Xml.</remarks>
        /// <param name="serializationContext"><see cref="SerializationContext"/> for serialization process.</param>
        /// <param name="sourceRolePlayer">The source role player of the relationship containing the Moniker element.</param>
        /// <param name="reader">An <see cref="XmlReader"/> wrapping XML source code.</param>
        /// <param name="partition">The <see cref="Partition"/> containing the new <see cref="Moniker"/>.</param>
        /// <param name="relDomainClassId">Passed from TryCreateMonikerInstance method, used in derived implementations, trusting that the deriving class used it int its implementation.</param>
        /// <returns>The <see cref="Moniker"/> created.</returns>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            string monikerName = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
            // A missing or empty name attribute is reported and yields null, and the reference is
            // then left unresolved.
            if (string.IsNullOrEmpty(monikerName))
            {
                ActivitySerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
                return null;
            }
            DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
            // The relationship's serializer builds the moniker from the raw name; resolving it to
            // an element happens later, once all elements have been read.
            Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, Actor.DomainClassId, monikerName, partition.Store);
            moniker.Location = serializationContext.Location;
            // Line and column are recorded only when the reader tracks positions, so that
            // unresolved references can be reported where they occur.
            IXmlLineInfo lineInfo = reader as IXmlLineInfo;
            if (lineInfo != null)
            {
                moniker.Line = lineInfo.LineNumber;
                moniker.Column = lineInfo.LinePosition;
            }
            return moniker;
        }

        /// <summary>
        /// This differs from the element table in that abstract descendants are included, because a
        /// reference may name an element through an abstract class's moniker tag.
        /// </summary>
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

            DomainClassInfo baseClass = domainDataDirectory.GetDomainClass(Actor.DomainClassId);
            System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = baseClass.AllDescendants;
            if (allDescendants != null)
            {
                foreach (DomainClassInfo classInfo in allDescendants)
                {
                    DomainClassXmlSerializer xmlSerializer = serializationContext.Directory.GetSerializer(classInfo.Id);
                    if (xmlSerializer != null)
                    {
                        string monikerTagName = xmlSerializer.MonikerTagName;
                        if (!string.IsNullOrEmpty(monikerTagName))
                        {
                            // Add throws on a duplicate moniker tag name among descendants.
                            this.derivedClassMonikers.Add(monikerTagName, classInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Serializers the passed in element into a Moniker tag.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="serializationContext"/> is <see langword="null"/>.</exception> 
        /// <exception cref="ArgumentNullException"><paramref name="element"/> is <see langword="null"/>.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="writer"/> is <see langword="null"/>.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="sourceRolePlayer"/> is <see langword="null"/>.</exception> 
        /// <exception cref="ArgumentNullException"><paramref name="relSerializer"/> is <see langword="null"/>.</exception>
        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
            #region Contracts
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
            #endregion
            // The relationship serializer chooses the reference text, qualified or short, relative
            // to the source role player, and that text becomes the name attribute.
            string monikerName = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
            writer.WriteStartElement(this.MonikerTagName);
            writer.WriteAttributeString(this.MonikerAttributeName, monikerName);
            writer.WriteEndElement();
        }
        #endregion
        #endregion
        #region Overridden Write methods
        /// <summary>
        /// Serializes supplied ModelElement to XML.
        /// The current instance of the serializer can only serialize element of type Actor.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="serializationContext"/> is <see langword="null"/>.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="element"/> is <see langword="null"/>.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="writer"/> is <see langword="null"/>.</exception>
        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            #region Contracts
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
            #endregion
            // The schema namespace and dslVersion are applied only when this actor is written as a
            // root element with settings.
            if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
            {
                writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
            }
            else
            {
                writer.WriteStartElement(XmlTagName);
            }
            if (rootElementSettings != null && rootElementSettings.Version != null)
            {
                // ToString(4) always writes all four version parts, for example 1.0.0.0.
                writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
            }
            this.WritePropertiesAsAttributes(serializationContext, element, writer);
            // Child elements are skipped once writing the attributes has failed, but the end tag
            // is still written so the XML stays well formed.
            if (!serializationContext.Result.Failed)
            {
                this.WriteElements(serializationContext, element, writer);
            }
            writer.WriteEndElement();
        }
        /// <summary>
        /// Writes each child element to XML.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="serializationContext"/> is <see langword="null"/>.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="element"/> is <see langword="null"/>.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="writer"/> is <see langword="null"/>.</exception>
        protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            base.WriteElements(serializationContext, element, writer);
            Actor actor = element as Actor;
            // Write child elements that are embedded relationship instances.
            if (!serializationContext.Result.Failed)
            {
                WriteChildElements(serializationContext, actor, writer);
            }
        }
        private static void WriteChildElements(SerializationContext serializationContext, Actor element, XmlWriter writer)
        {
            // For each ActorHasFlowElements instance where this element is the source.
            System.Collections.ObjectModel.ReadOnlyCollection<ActorHasFlowElements> links = ActorHasFlowElements.GetLinksToFlowElements(element);
            // No flowElements wrapper is written when the actor has no links, which matches the
            // reader's handling of an absent wrapper.
            if (!serializationContext.Result.Failed
                    && links.Count > 0
            )
            {
                writer.WriteStartElement("flowElements");
                Type shortFormType = typeof(ActorHasFlowElements);
                foreach (ActorHasFlowElements childElement in links)
                {
                    // Writing stops at the first failure; the wrapper's end tag is still written
                    // below.
                    if (serializationContext.Result.Failed)
                    {
                        break;
                    }

                    // Link subclasses are written in full through their own serializer; plain
                    // links are written in short form as just the flow element, which is the form
                    // the reader expects.
                    if (childElement.GetType() != shortFormType)
                    {
                        DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(childElement.GetDomainClass().Id);
                        childSerializer.Write(serializationContext, childElement, writer);
                    }
                    else
                    {
                        ModelElement fragmentElement = childElement.FlowElement;
                        DomainClassXmlSerializer fragmentSerializer = serializationContext.Directory.GetSerializer(fragmentElement.GetDomainClass().Id);
                        fragmentSerializer.Write(serializationContext, fragmentElement, writer);
                    }
                }
                writer.WriteEndElement();
            }
        }
        /// <summary>
        /// Returns the qualified name of the supplied <see cref="ModelElement"/>, 
        /// which should be of type <see cref="Actor"/> or a subclass thereof.
        /// </summary>
        /// <remarks>The qualified name is comprised of the partition name, moniker qualifier 
        /// and element moniker name, in the following format:
        /// /partition_name/moniker_qualifierelement_moniker_name</remarks>
        /// <exception cref="ArgumentNullException"><paramref name="directory"/> is <see langword="null"/>.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="element"/> is <see langword="null"/>.</exception>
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

            Actor actor = element as Actor;
            string name = actor.Name;

            #region Get moniker qualifier
            string monikerQualifier = null;
            // The qualifier comes from the parent flow graph's own qualified name, so names nest
            // along the ownership chain.
            ModelElement parentElement = actor.FlowGraph;
            if ( parentElement != null)
            {
                DomainClassXmlSerializer parentElementSerializer = directory.GetSerializer(parentElement.GetDomainClass().Id);
                monikerQualifier = parentElementSerializer.CalculateQualifiedName(directory, parentElement);
            }
            #endregion
            // Example: with no flow graph an actor named A becomes "/A"; with a fully qualified
            // parent "/G" it becomes "/G/A"; with an unqualified parent "G" it also becomes
            // "/G/A".
            if (string.IsNullOrEmpty(monikerQualifier))
            {
                return string.Format(CultureInfo.CurrentCulture, "/{0}", name);
            }
            else if (SimpleMonikerResolver.IsFullyQualified(monikerQualifier))
            {
                return string.Format(CultureInfo.CurrentCulture, "{0}/{1}", monikerQualifier, name);
            }
            else
            {
                return string.Format(CultureInfo.CurrentCulture, "/{0}/{1}", monikerQualifier, name);
            }
        }

        /// <summary>
        /// A helper method to get the locator portion (second element) of a qualified name for the specified element. 
        /// </summary>
        /// <remarks>
        /// This method calls into GetMonikerQualifier of the serializer of the element's FlowGraph.
        /// If the FlowGraph association of this element is null then string.Empty is returned. 
        /// </remarks>
        /// <param name="directory">The serializer directory.</param>
        /// <param name="element">This method gets the qualified name locator for this element.</param>
        /// <returns>The locator portion of the qualified name. </returns>
        /// <exception cref="ArgumentNullException">If the directory parameter is null.</exception>
        /// <exception cref="ArgumentNullException">If the element parameter is null.</exception>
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

            Actor actor = element as Actor;

            // The locator is taken from the flow graph without adding anything at the actor level,
            // so every actor in one graph shares its graph's qualifier.
            ModelElement parentElement = actor.FlowGraph;
            if ( parentElement != null)
            {
                DomainClassXmlSerializer parentElementSerializer = directory.GetSerializer(parentElement.GetDomainClass().Id);
                return parentElementSerializer.GetMonikerQualifier(directory, parentElement);
            }

            return string.Empty;
        }
        #endregion
    }
}
