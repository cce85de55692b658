namespace dorbevo.Modelling.ActivityDiagram
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using Microsoft.VisualStudio.Modeling;
    using Microsoft.VisualStudio.Modeling.Diagrams;

    /// <summary>
    /// ObjectShapeSerializer Serializer.
    /// </summary>
    public class ObjectShapeSerializer : NodeShapeSerializer
    {
        #region Fields

        /// <summary>
        /// A class mapping XML element name to domain class.
        /// </summary>
        Dictionary<string, DomainClassInfo> derivedClasses;

        /// <summary>
        /// A class mapping XML moniker element name to domain class.
        /// </summary>
        Dictionary<string, DomainClassInfo> derivedClassMonikers;

        #endregion

        #region Constructor

        /// <summary>
        /// ObjectShapeSerializer Constructor
        /// </summary>
        public ObjectShapeSerializer() : base()
        {
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// The XML tag name.
        /// </summary>
        public override string XmlTagName
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return "objectShape"; }
        }

        /// <summary>
        /// The XML tag name to use for monikers.
        /// </summary>
        public override string MonikerTagName
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return "objectShapeMoniker"; }
        }

        /// <summary>
        /// The XML attribute name to use for monikers.
        /// </summary>
        public override string MonikerAttributeName
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return "Id"; }
        }

        /// <summary>
        /// Read the contents of a single element and put them into a
        /// domain model element.
        /// </summary>
        /// <param name="serializationContext">Serialization Context.</param>
        /// <param name="element">ModelElement to read data into.</param>
        /// <param name="reader">XmlReader to read data from.</param>
        public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            // validate the arguments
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

            // read in properties from the xml
            this.ReadPropertiesFromAttributes(serializationContext, element, reader);

            // read in all elements from the xml
            if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
            {
                // Only reached when the element has content. An empty element has no children to
                // visit, so reading properties from its attributes is all there is to do.
                SerializationUtilities.SkipToFirstChild(reader);
                // The loop stops at the first node that is not an element: either this element's
                // end tag or text content. The final Skip after the loop consumes it.
                while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
                {
                    this.ReadElements(serializationContext, element, reader);
                    // ReadElements returned without consuming this element, so it is one this
                    // serializer does not know. Report it and skip it so that the loop always
                    // advances and cannot spin on the same node.
                    if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
                    {
                        ActivitySerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                        SerializationUtilities.Skip(reader);
                    }
                }
            }

            // Always consume the element, whether it was read, empty or failed part way, so that
            // the caller resumes at the next sibling rather than inside this shape.
            SerializationUtilities.Skip(reader);
        }

        /// <summary>
        /// Try to create a model element with the specified parent from the contents of
        /// the XML stream, or can return null if the reader "points" to an XML element
        /// that is not serializable.
        /// </summary>
        /// <param name="serializationContext">Serialization Context.</param>
        /// <param name="reader">XmlReader to read data from.</param>
        /// <param name="partition">The partition in which the element should be created.</param>
        /// <returns>The newly-created element, or null.</returns>
        public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            // validate the arguments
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

            // try to create an instance
            ModelElement element = null;
            if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
            {
                string tagName = reader.LocalName;
                if (0 == string.Compare(tagName, this.XmlTagName, StringComparison.CurrentCulture))
                {
                    element = this.CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                    // The tag name isn't the same as the one for our instances.  It might be the tag
                    // name for one of our derived classes, so see if we can find the name there.  If so,
                    // let the serializer for the derived class create the instance.
                    if (null == derivedClasses)
                    {
                        // The table is built lazily on first use and then cached on this
                        // serializer instance. Domain classes or serializers registered after that
                        // point are not picked up.
                        this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    }
                    DomainClassInfo derivedClass = null;
                    // Tag names that match neither this class nor a concrete descendant give a
                    // null result. The caller treats that as "not mine", so no error is reported
                    // here.
                    if (derivedClasses.TryGetValue(tagName, out derivedClass) && ((object)derivedClass != null))
                    {
                        // The cast assumes every serializer registered for a descendant of
                        // ObjectShape derives from ObjectShapeSerializer. If one does not,
                        // derivedSerializer is null and the next line throws.
                        ObjectShapeSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ObjectShapeSerializer;
                        element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
                    }
                }
            }

            return element;
        }

        /// <summary>
        /// Create the specified model element instance in the passed in partition.
        /// </summary>
        /// <remarks>
        /// We specifically only read the element Id here, and pass it in as a property assignment.
        /// </remarks>
        /// <param name="serializationContext">Serialization Context.</param>
        /// <param name="reader">XmlReader to read Element Id from.</param>
        /// <param name="partition">Partition to create instance in.</param>
        /// <returns>ModelElement.</returns>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            // Read the xml serialization data from the reader
            string elementIdAsString = reader.GetAttribute("Id");

            // create the element
            Guid elementId;
            try
            {
                // A missing or empty Id does not fail the load. A fresh identifier is generated
                // and a warning is logged, so references that pointed at the old shape will no
                // longer resolve to it.
                if (string.IsNullOrEmpty(elementIdAsString))
                {
                    elementId = Guid.NewGuid();

                    ActivitySerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, elementId);
                }
                else
                {
                    // Throws FormatException for text that is not a GUID, for example "abc". The
                    // catch blocks below turn that into a reported invalid value and a null result
                    // instead of an exception.
                    elementId = new Guid(elementIdAsString);
                }

                // The Id is passed as a property assignment so the shape is created with the
                // identifier from the file. Monikers written elsewhere as that same GUID then
                // resolve to this shape.
                return new ObjectShape(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, elementId));
            }
            catch (ArgumentNullException)
            {
                ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), elementIdAsString);
            }
            catch (FormatException)
            {
                ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), elementIdAsString);
            }
            catch (OverflowException)
            {
                ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), elementIdAsString);
            }

            // Reached only after a parse failure has been reported. Callers must handle a null
            // element.
            return null;
        }

        /// <summary>
        /// Construct the lookup table for all classes that are descendants of the current
        /// domain class info.  Descendants are recursively found, and entries created for
        /// all the real descendants.
        /// </summary>
        /// <param name="serializationContext">Serialization Context.</param>
        /// <param name="domainDataDirectory">Domain Data Directory.</param>
        void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            // Keys use the same current-culture comparison that TryCreateInstance uses on its own
            // tag. Add throws if two concrete descendants share a tag name, so tag names must be
            // unique among descendants.
            derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

            DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ObjectShape.DomainClassId);
            System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;
            if (null != allDescendants)
            {
                foreach (DomainClassInfo derivedDomainClass in allDescendants)
                {
                    Type derivedDomainClassType = derivedDomainClass.ImplementationClass;
                    // Abstract classes cannot be instantiated, so they get no entry. A file that
                    // names one is then treated as an unknown tag.
                    if (!derivedDomainClassType.IsAbstract)
                    {
                        DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
                        if (null != serializer)
                        {
                            string tagName = serializer.XmlTagName;
                            if (!string.IsNullOrEmpty(tagName))
                            {
                                derivedClasses.Add(tagName, derivedDomainClass);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Try to create a moniker instance of this class from the contents of
        /// the XML stream.
        /// </summary>
        /// <param name="serializationContext">Serialization Context.</param>
        /// <param name="reader">XmlReader to read data from, which should be pointing at an element.</param>
        /// <param name="sourceRolePlayer">Source role player of the element being serialized.</param>
        /// <param name="relDomainClassId">Domain Class Id of the relationship being serialized.</param>
        /// <param name="partition">The partition in which the element should be created.</param>
        /// <returns>Moniker or null.</returns>
        public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            // validate the arguments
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

            // try to create an instance
            //
            // Recognize the moniker tag name here; if it belongs to a derived class,
            // delegate the creation of the moniker to that class's serializer.
            Moniker moniker = null;
            if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
            {
                string tagName = reader.LocalName;
                if (0 == string.Compare(tagName, this.MonikerTagName, StringComparison.CurrentCulture))
                {
                    moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                }
                else
                {
                    // The tag name isn't the same as the one for our instances.  It might be the tag
                    // name for one of our derived classes, so see if we can find the name there.  If so,
                    // let the serializer for the derived class create the moniker.
                    if (null == derivedClassMonikers)
                    {
                        this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
                    }
                    DomainClassInfo derivedClass = null;
                    if (derivedClassMonikers.TryGetValue(tagName, out derivedClass) && ((object)derivedClass != null))
                    {
                        ObjectShapeSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ObjectShapeSerializer;
                        moniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                    }
                }
            }

            return moniker;
        }

        /// <summary>
        /// Create the specified moniker instance in the passed in partition.
        /// </summary>
        /// <param name="serializationContext">Serialization Context.</param>
        /// <param name="reader">XmlReader to read data from, which should be pointing at a moniker element.</param>
        /// <param name="sourceRolePlayer">Source role player of the element being serialized.</param>
        /// <param name="relDomainClassId">Domain Class Id of the relationship being serialized.</param>
        /// <param name="partition">Partition to create instance in.</param>
        /// <returns>Moniker.</returns>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            // Read the xml serialization data from the reader
            string qualifiedReference = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
            if (string.IsNullOrEmpty(qualifiedReference))
            {
                // invalid moniker name
                ActivitySerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
                // An absent or empty reference attribute is reported, and the caller receives no
                // moniker for it.
                return null;
            }

            // create the moniker
            try
            {
                Guid monikerElementId = new Guid(qualifiedReference);
                // The parsed GUID is written back in "D" form, so differently formatted references
                // to the same shape produce the same key. For example, "{0A1B...}" and "0a1b..."
                // both normalise to the lower-case hyphenated form that CalculateQualifiedName
                // writes.
                qualifiedReference = monikerElementId.ToString("D", System.Globalization.CultureInfo.CurrentCulture);

                // The key combines the element reference, the relationship and the target class
                // ObjectShape. Resolution later matches it against shapes of this class.
                Moniker moniker = new Moniker(new MonikerKey(qualifiedReference, relDomainClassId, ObjectShape.DomainClassId, partition.Store), partition.Store);
                moniker.Location = serializationContext.Location;
                // Line and column are recorded only when the reader tracks positions. That lets a
                // later failure to resolve the moniker point at the place in the file.
                IXmlLineInfo xmlLineInfo = reader as IXmlLineInfo;
                if (null != xmlLineInfo)
                {
                    moniker.Line = xmlLineInfo.LineNumber;
                    moniker.Column = xmlLineInfo.LinePosition;
                }
                return moniker;
            }
            catch (FormatException)
            {
                // invalid moniker name
                ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), qualifiedReference);
            }
            catch (OverflowException)
            {
                // invalid moniker name
                ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), qualifiedReference);
            }

            return null;
        }

        /// <summary>
        /// Construct the lookup table for all classes that are descendants of the current
        /// domain class info.  Descendants are recursively found, and entries created for
        /// all the real descendants.
        /// </summary>
        /// <param name="serializationContext">Serialization Context.</param>
        /// <param name="domainDataDirectory">Domain Data Directory.</param>
        void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            // Unlike the instance table, abstract descendants are kept here. A moniker only refers
            // to an element and never creates one, so an abstract class's moniker tag can still be
            // resolved.
            derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

            DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ObjectShape.DomainClassId);
            System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;
            if (null != allDescendants)
            {
                foreach (DomainClassInfo derivedDomainClass in allDescendants)
                {
                    DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
                    if (null != serializer)
                    {
                        string tagName = serializer.MonikerTagName;
                        if (!string.IsNullOrEmpty(tagName))
                        {
                            derivedClassMonikers.Add(tagName, derivedDomainClass);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Write the contents of this element out as a Moniker.
        /// </summary>
        /// <param name="serializationContext">Serialization Context.</param>
        /// <param name="element">ModelElement to write data from.</param>
        /// <param name="writer">XmlWriter to write data to.</param>
        /// <param name="sourceRolePlayer">Source role player of the element being serialized.</param>
        /// <param name="relSerializer">Serializer for the relationship class which contains this moniker.</param>
        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
            // validate the arguments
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

            // target is this class
            String qualifiedName = this.CalculateQualifiedName(serializationContext.Directory, element);

            // Always written with this class's moniker tag, even for derived shapes, unless a
            // derived serializer overrides MonikerTagName.
            writer.WriteStartElement(this.MonikerTagName);
            // The value is the element's GUID in "D" form, which CreateMonikerInstance parses back
            // into the same key.
            writer.WriteAttributeString(this.MonikerAttributeName, qualifiedName);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Write the contents of a single model element out as XML.
        /// </summary>
        /// <param name="serializationContext">Serialization Context.</param>
        /// <param name="element">ModelElement to write data from.</param>
        /// <param name="writer">XmlWriter to write data to.</param>
        /// <param name="rootElementSettings">Optional: set this if the element is a root element</param>
        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            // validate the arguments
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

            // start the element
            if (null != rootElementSettings && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
            {
                // The root element carries the schema namespace. Nested shapes are written without
                // one, so they inherit the default namespace of their ancestors.
                writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
            }
            else
            {
                writer.WriteStartElement(this.XmlTagName);
            }

            // write the attributes
            if (rootElementSettings != null && rootElementSettings.Version != null)
            {
                // Version.ToString(4) requires all four components to be defined. A version built
                // with fewer components throws ArgumentException here.
                writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
            }
            // The Id attribute is written before the other properties so that CreateInstance can
            // read it from the start tag when the file is loaded.
            writer.WriteAttributeString("Id", element.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture));

            // property attributes
            this.WritePropertiesAsAttributes(serializationContext, element, writer);

            // write child elements
            if (!serializationContext.Result.Failed)
            {
                // Child elements are skipped once writing properties has reported a failure. The
                // end tag is still written, so the XML stays well formed.
                this.WriteElements(serializationContext, element, writer);
            }

            // end the element
            writer.WriteEndElement();
        }

        /// <summary>
        /// Get the appropriate qualified name to refer to the specified element.
        /// </summary>
        /// <param name="directory">DomainContextSerializationDirectory for the model root.</param>
        /// <param name="element">The model element to retrieve the qualification name for.</param>
        /// <returns>A propertly qualified name for referring to the specified element.</returns>
        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            // validate the arguments
            if (directory == null)
            {
                throw new ArgumentNullException("directory");
            }
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            // An element that is not an ObjectShape makes classElement null, and the next line
            // then throws NullReferenceException. Callers must pass only ObjectShape instances.
            ObjectShape classElement = element as ObjectShape;

            // The GUID alone is the qualified name because an identifier is already unique in the
            // store. That is also why GetMonikerQualifier can return an empty qualifier.
            return classElement.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Necessary to ensure uniqueness of the monikers.
        /// </summary>
        /// <param name="directory">Directory.</param>
        /// <param name="element">Model Element.</param>
        /// <returns>Moniker qualifier for the element.</returns>
        public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            // validate the arguments
            if (directory == null)
            {
                throw new ArgumentNullException("directory");
            }
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            // we have no parent, so leave the qualifier empty
            return string.Empty;
        }
        #endregion
    }
}
