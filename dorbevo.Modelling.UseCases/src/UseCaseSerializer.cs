using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;

using System.Xml;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.TextTemplating;

namespace dorbevo.Modelling.UseCases
{
    /// <summary>
    /// Reads and writes UseCase elements. Extend links are written in full form and Include links
    /// as monikers of their targets, and references use the Name attribute.
    /// </summary>
    public class UseCaseSerializer : UseCaseElementSerializer
    {
        /// <summary>
        /// Maps an element tag to a concrete descendant class; built on first use by
        /// TryCreateInstance.
        /// </summary>
        Dictionary<string, DomainClassInfo> derivedClasses;
        /// <summary>
        /// Maps a moniker tag to a descendant class; built on first use by
        /// TryCreateMonikerInstance.
        /// </summary>
        Dictionary<string, DomainClassInfo> derivedClassMonikers;

        /// <summary>
        /// Initializes UseCaseSerializer instance.
        /// </summary>
        public UseCaseSerializer() { }

        #region Methods to override in partial generated custom code:

        /// <summary>
        /// Gets the XML tag name that will be used for serializing this element.
        /// </summary>
        public override string XmlTagName
        {
            [DebuggerStepThrough]
            get
            {
                return "useCase";
            }
        }

        /// <summary>
        /// Gets the XML tag name that will be used for serializing a reference to this element.
        /// </summary>
        public override string MonikerTagName
        {
            [DebuggerStepThrough]
            get
            {
                return "useCaseMoniker";
            }
        }

        /// <summary>
        /// Gets the name of the XML attribute that will be used for serializing the moniker value.
        /// </summary>
        public override string MonikerAttributeName
        {
            [DebuggerStepThrough]
            get
            {
                return "Name";
            }
        }

        /// <summary>
        /// Reads a model element from the XML stream.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">Model element instance.</param>
        /// <param name="reader">Source XML stream.</param>
        public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
            if (element == null) { throw new ArgumentNullException("element"); }
            if (reader == null) { throw new ArgumentNullException("reader"); }

            // Read the properties that are serialized as XML attributes
            ReadPropertiesFromAttributes(serializationContext, element, reader);

            // Read elements (embedded relationships, embedded child elements, external children and external relationships)
            if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
            {
                // Child elements are only visited for a non-empty element; an empty element has no
                // end tag for SkipToFirstChild to stop at.
                SerializationUtilities.SkipToFirstChild(reader);
                while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                {
                    // Read element descendents
                    ReadElements(serializationContext, element, reader);

                    // Report unexpected element
                    if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                    {
                        UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                        SerializationUtilities.Skip(reader);
                    }
                }
            }

            // move past this element node
            SerializationUtilities.Skip(reader);
        }

        /// <summary>
        /// Calls base implementation and then reads additional properties that are serialized as XML attributes.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">Model element instance.</param>
        /// <param name="reader">Source XML stream.</param>
        protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            base.ReadPropertiesFromAttributes(serializationContext, element, reader);

            // Cast to proper type
            UseCase castedElement = element as UseCase;

            // Deserialize 'Precondition'
            if (!serializationContext.Result.Failed)
            {
                string propValue = reader.GetAttribute("Precondition");
                // A missing attribute leaves the property at its current value; only an attribute
                // that is present changes it.
                if (propValue != null)
                {
                    string convertedPropValue;
                    // Precondition is a string, so the conversion is expected to succeed; a
                    // failure is logged and the property is left unchanged rather than failing the
                    // load.
                    if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(propValue), out convertedPropValue))
                    {
                        castedElement.Precondition = convertedPropValue;
                    }
                    else
                    {
                        UseCasesSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "Precondition", typeof(string), propValue);
                    }
                }
            }

            // Deserialize 'PostCondition'
            if (!serializationContext.Result.Failed)
            {
                string propValue = reader.GetAttribute("PostCondition");
                if (propValue != null)
                {
                    string convertedPropValue;
                    if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(propValue), out convertedPropValue))
                    {
                        castedElement.PostCondition = convertedPropValue;
                    }
                    else
                    {
                        UseCasesSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "PostCondition", typeof(string), propValue);
                    }
                }
            }
        }

        /// <summary>
        /// Calls base implementation and then reads the child element nodes that represent embedded model elements.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">Model element instance.</param>
        /// <param name="reader">Source XML stream.</param>
        protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            base.ReadElements(serializationContext, element, reader);

            // Cast to proper type
            UseCase castedElement = element as UseCase;

            // Deserialize child element '/1:useCase/1:Extended/1:Extend'.
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                ReadChildElements(serializationContext, castedElement, reader);
            }
        }

        // Deserializes child element '/1:useCase/1:Extended/1:Extend'
        private static void ReadChildElements(SerializationContext serializationContext, UseCase element, XmlReader reader)
        {
            // Stops at the first element that is neither Extended nor Included and leaves the
            // reader on it, so the caller in Read can report it as unexpected.
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                switch (reader.LocalName)
                {
                    case "Extended":
                        {
                            // Check if the elements group node is an empty element (no child elements) and skip
                            if (reader.IsEmptyElement)
                            {
                                // An empty group node has no end tag, so one Skip moves past it
                                // completely.
                                SerializationUtilities.Skip(reader); // Skip over elements group node.
                                break;
                            }
                            else
                            {
                                SerializationUtilities.SkipToFirstChild(reader); // Move to first child of elements group node.

                                // The reader sits on the first child here; the relationship loop
                                // reads until the group's end tag.
                                ReadExtendInstances(serializationContext, element, reader);

                                // Skips the group's end tag so the reader moves on to the next
                                // sibling group.
                                SerializationUtilities.Skip(reader); // Skip over elements group node.
                                break;
                            }
                        }
                    case "Included":
                        {
                            // Check if the elements group node is an empty element (no child elements) and skip
                            if (reader.IsEmptyElement)
                            {
                                SerializationUtilities.Skip(reader); // Skip over elements group node.
                                break;
                            }
                            else
                            {
                                SerializationUtilities.SkipToFirstChild(reader); // Move to first child of elements group node.

                                ReadIncludeInstances(serializationContext, element, reader);

                                SerializationUtilities.Skip(reader); // Skip over elements group node.
                                break;
                            }
                        }
                    default:
                        return;
                }
            }
        }

        // Deserializes domain relationship instances
        private static void ReadExtendInstances(SerializationContext serializationContext, UseCase element, XmlReader reader)
        {
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                // The serializer is looked up on every pass, which keeps each iteration
                // independent of the one before.
                DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(Extend.DomainClassId);

                // Try deserialize the full element form (where all properties and roles are serialized).
                Extend relElement = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Extend;
                if (relElement != null)
                {
                    // Link up to element
                    DomainRoleInfo.SetRolePlayer(relElement, Extend.ExtendingDomainRoleId, element);

                    // Deserialize the properties of the relationship       
                    DomainClassXmlSerializer classSerializer = serializationContext.Directory.GetSerializer(relElement.GetDomainClass().Id);
                    classSerializer.Read(serializationContext, relElement, reader);
                }
                else
                {
                    // Try deserialize short form (moniker)
                    DomainClassXmlSerializer classSerializer = serializationContext.Directory.GetSerializer(UseCase.DomainClassId);
                    // The full form failed, so the node is tried as a moniker pointing at the
                    // extended use case.
                    Moniker targetMoniker = classSerializer.TryCreateMonikerInstance(serializationContext, reader, element, Extend.DomainClassId, element.Partition);
                    if (targetMoniker != null)
                    {
                        // Create relationship instance
                        UseCasesSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(Extend));
                        // The moniker form of an Extend is still turned into a relationship, but
                        // only after a message is logged, because this relationship is expected in
                        // full form.
                        new Extend(element.Partition, new RoleAssignment[] { new RoleAssignment(Extend.ExtendingDomainRoleId, element), new RoleAssignment(Extend.ExtendedDomainRoleId, targetMoniker) });

                        // Skip past the moniker node so the next sibling is the next relationship;
                        // without it the loop would read the same node again.
                        SerializationUtilities.Skip(reader); // Move to element wrapper node.
                    }
                    else
                    {
                        // Neither a full-form Extend nor a moniker was recognised here; the node
                        // is skipped so the loop can advance instead of spinning on it.
                        SerializationUtilities.Skip(reader); // Move to element wrapper node.
                    }
                }
            }
        }

        // Deserializes domain relationship instances
        private static void ReadIncludeInstances(SerializationContext serializationContext, UseCase element, XmlReader reader)
        {
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                // Process one-to-one short form, if present
                DomainClassXmlSerializer inverseRelElementSerializer = serializationContext.Directory.GetSerializer(UseCase.DomainClassId);
                // Include is tried in short form first, the reverse of the Extend order above,
                // because a plain Include is written as a bare moniker of its target.
                Moniker oneToOneInverseMoniker = inverseRelElementSerializer.TryCreateMonikerInstance(serializationContext, reader, element, Include.DomainClassId, element.Partition);
                if (oneToOneInverseMoniker != null)
                {
                    // Create the relationship instance
                    new Include(element.Partition, new RoleAssignment[] { new RoleAssignment(Include.IncludingDomainRoleId, element), new RoleAssignment(Include.IncludedDomainRoleId, oneToOneInverseMoniker) });

                    SerializationUtilities.Skip(reader); // Move to element wrapper node.
                }
                else
                {
                    // Process regular form, if present
                    Type relType = typeof(Include);
                    DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(Include.DomainClassId) as DomainRelationshipXmlSerializer;
                    Include relInstance = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Include;
                    if (relInstance != null)
                    {
                        // Only the exact Include type is flagged; a subclass of Include is always
                        // written in full form, so finding it here is expected.
                        if (relInstance.GetType() == relType)
                            // The plain relationship is expected in short form
                            UseCasesSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(Include));

                        // Link up to element
                        DomainRoleInfo.SetRolePlayer(relInstance, Include.IncludingDomainRoleId, element);

                        // Deserialize the properties of the relationship
                        DomainClassXmlSerializer classSerializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
                        classSerializer.Read(serializationContext, relInstance, reader);
                    }
                    else
                    {
                        // An unrecognised node is skipped so the loop always moves forward.
                        SerializationUtilities.Skip(reader); // Move to element wrapper node.
                    }
                }
            }
        }

        /// <summary>
        /// Tries to deserialize a model element from the provided stream.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="reader">Source XML stream.</param>
        /// <param name="partition">Target partition.</param>
        /// <returns>If succeeded, the deserialized model element; otherwise, null.</returns>
        public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
            if (reader == null) { throw new ArgumentNullException("reader"); }
            if (partition == null) { throw new ArgumentNullException("partition"); }

            ModelElement element = null;

            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                string xmlTagName = reader.LocalName;
                // A tag that matches this class's own tag creates a plain UseCase; any other tag
                // is looked up among the concrete descendants.
                if (String.Compare(xmlTagName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
                {
                    element = this.CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                    if (derivedClasses == null)
                    {
                        // The table is built lazily on first use and then kept for this serializer
                        // instance. It depends on the domain directory of the first partition
                        // seen.
                        ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    }

                    DomainClassInfo derivedClass = null;
                    // Find the domain class matching this tag name and use it for deserialization
                    if (derivedClasses.TryGetValue(xmlTagName, out derivedClass) && (derivedClass != null))
                    {
                        UseCaseSerializer childSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as UseCaseSerializer;
                        element = childSerializer.CreateInstance(serializationContext, reader, partition);
                    }
                }
            }
            return element;
        }

        /// <summary>
        /// Immediate descendents of 'UseCase'.
        /// </summary>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            return new UseCase(partition);
        }

        /// <summary>
        /// One-time initialization of a lookup table for finding deserializer for a given polymorphic xml tag.
        /// This method is called once per UseCase deserializer instance.
        /// </summary>
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            // The comparer matches the String.Compare in TryCreateInstance, which uses
            // CurrentCulture.
            derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

            DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(UseCase.DomainClassId);

            ReadOnlyCollection<DomainClassInfo> derived = domainClassInfo.AllDescendants;
            if (derived != null)
            {
                foreach (DomainClassInfo descendant in derived)
                {
                    Type descendantClassImp = descendant.ImplementationClass;
                    // Only consider concrete classes
                    if (descendantClassImp.IsAbstract == false)
                    {
                        DomainClassXmlSerializer dcxs = serializationContext.Directory.GetSerializer(descendant.Id);
                        if (dcxs != null)
                        {
                            string xmlTagName = dcxs.XmlTagName;
                            if (!string.IsNullOrEmpty(xmlTagName))
                            {
                                // Add throws if two descendants share a tag name, so tag names
                                // must be unique among the concrete subclasses.
                                derivedClasses.Add(xmlTagName, descendant);
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// This method is called when a reference to a model element is to be deserialized.
        /// Normally, we would return null here and rely on the find/fixup services to use
        /// the model's moniker resolution behavior to find a proper instance.
        /// This method is an optimization to cause a reference to be returned immediately.
        /// </summary>
        public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
            if (reader == null) { throw new ArgumentNullException("reader"); }
            if (sourceRolePlayer == null) { throw new ArgumentNullException("sourceRolePlayer"); }
            if (partition == null) { throw new ArgumentNullException("partition"); }

            Moniker moniker = null;

            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                string xmlTagName = reader.LocalName;
                if (String.Compare(xmlTagName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
                {
                    moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                }
                else
                {
                    // Stage 2: Find deserializer for the proper sub-class
                    if (derivedClassMonikers == null)
                    {
                        ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
                    }

                    DomainClassInfo derivedClass = null;

                    // Find the class matching this tag name and use it for deserialization
                    if (derivedClassMonikers.TryGetValue(xmlTagName, out derivedClass) && (derivedClass != null))
                    {
                        UseCaseSerializer childSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as UseCaseSerializer;
                        moniker = childSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                    }
                }
            }
            return moniker;
        }

        /// <summary>
        /// Immediate children of UseCase.
        /// </summary>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            string monikerString = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
            // Covers both a missing attribute (null) and an empty one; a message is logged and
            // null is returned, and callers then skip the node.
            if (string.IsNullOrEmpty(monikerString))
            {
                UseCasesSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
                return null;
            }

            DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
            // The reference is resolved relative to the source role player through the
            // relationship's serializer, so the same name can resolve differently in different
            // scopes.
            Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, UseCase.DomainClassId, monikerString, partition.Store);

            // Databind moniker to element.
            moniker.Location = serializationContext.Location;
            // Line information is only there when the reader supports IXmlLineInfo; otherwise line
            // and column keep their defaults.
            IXmlLineInfo lineInfo = reader as IXmlLineInfo;
            if (lineInfo != null)
            {
                moniker.Line = lineInfo.LineNumber;
                moniker.Column = lineInfo.LinePosition;
            }
            return moniker;
        }

        /// <summary>
        /// One-time initialization of a lookup table for finding deserializer for a given polymorphic xml tag for monikers.
        /// This method is called once per UseCase deserializer instance.
        /// </summary>
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

            DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(UseCase.DomainClassId);

            ReadOnlyCollection<DomainClassInfo> derived = domainClassInfo.AllDescendants;
            if (derived != null)
            {
                foreach (DomainClassInfo descendant in derived)
                {
                    DomainClassXmlSerializer dcxs = serializationContext.Directory.GetSerializer(descendant.Id);
                    if (dcxs != null)
                    {
                        string monikerTagName = dcxs.MonikerTagName;
                        if (!string.IsNullOrEmpty(monikerTagName))
                        {
                            // Add throws if two descendants share a moniker tag name.
                            derivedClassMonikers.Add(monikerTagName, descendant);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the moniker to the XML stream.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">Model element instance.</param>
        /// <param name="writer">Target XML stream.</param>
        /// <param name="sourceRolePlayer">Source role player for the serialized reference.</param>
        /// <param name="relSerializer">The relationship serializer that is serializing the reference.</param>
        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
            if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
            if (element == null) { throw new ArgumentNullException("element");  }
            if (writer == null) { throw new ArgumentNullException("writer");  }
            if (sourceRolePlayer == null) { throw new ArgumentNullException("sourceRolePlayer"); }
            if (relSerializer == null) { throw new ArgumentNullException("relSerializer"); }

            // The relationship serializer decides how the reference is written, so the text
            // matches what MonikerizeReference expects on read.
            string reference = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
            writer.WriteStartElement(this.MonikerTagName);
            writer.WriteAttributeString(this.MonikerAttributeName, reference);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a model element to XML stream.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">Model element instance.</param>
        /// <param name="writer">Target XML stream.</param>
        /// <param name="rootElementSettings">Serialization-related settings for the root element.</param>
        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
            if (element == null) { throw new ArgumentNullException("element"); }
            if (writer == null) { throw new ArgumentNullException("writer");  }

            // The namespace is used only when the root settings give one; a nested element is
            // written without a namespace.
            if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
            {
                writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
            }
            else
            {
                writer.WriteStartElement(this.XmlTagName);
            }

            if (rootElementSettings != null && rootElementSettings.Version != null)
            {
                // Write the version of the DSL under which the file was serialized
                writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
            }

            // write properties that have XmlSchema datatypes
            WritePropertiesAsAttributes(serializationContext, element, writer);

            // write elements for things that are extensions (not embedded)
            if (!serializationContext.Result.Failed)
            {
                WriteElements(serializationContext, element, writer);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Calls base implementation and then writes properties that are serialized as XML attributes.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">Model element instance.</param>
        /// <param name="writer">Target XML stream.</param>
        protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            base.WritePropertiesAsAttributes(serializationContext, element, writer);

            // Cast to proper type
            UseCase castedElementInstance = element as UseCase;

            // Serialize 'Precondition'
            if (!serializationContext.Result.Failed)
            {
                string propertyValue = castedElementInstance.Precondition;
                // Checks Result.Failed again after the property read, matching the guard above it.
                if (!serializationContext.Result.Failed)
                    if (propertyValue != null)
                    {
                        // An empty string is treated as the default and is left out unless the
                        // context asks for defaults to be written, so Precondition="" only appears
                        // in that case. When reading, a missing attribute then leaves the
                        // element's own value in place.
                        if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(propertyValue, string.Empty) != 0)
                        {
                            writer.WriteAttributeString("Precondition", propertyValue);
                        }
                    }
            }

            // Serialize 'PostCondition'
            if (!serializationContext.Result.Failed)
            {
                string propertyValue = castedElementInstance.PostCondition;
                if (!serializationContext.Result.Failed)
                    if (propertyValue != null)
                    {
                        if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(propertyValue, string.Empty) != 0)
                        {
                            writer.WriteAttributeString("PostCondition", propertyValue);
                        }
                    }
            }
        }

        /// <summary>
        /// Calls base implementation and then writes child XML nodes for embedded model elements.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">Model element instance.</param>
        /// <param name="writer">Target XML stream.</param>
        protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            base.WriteElements(serializationContext, element, writer);

            // Cast to proper type
            UseCase castedElement = element as UseCase;

            // Serialize child element '/1:useCase/1:Extended/1:Extend'
            if (!serializationContext.Result.Failed)
            {
                WriteChildElements(serializationContext, castedElement, writer);
            }
        }

        // Serializes child element '/1:useCase/1:Extended/1:Extend'
        private static void WriteChildElements(SerializationContext serializationContext, UseCase element, XmlWriter writer)
        {
            {
                // Extend links are always written in full form through the relationship's own
                // serializer, which matches ReadExtendInstances trying the full form first.
                ReadOnlyCollection<Extend> relInstancesInExtended = Extend.GetLinksToExtended(element);
                // The Extended wrapper is omitted when there are no links, so an empty use case
                // gets no empty group node.
                if (!serializationContext.Result.Failed && relInstancesInExtended.Count > 0)
                {
                    writer.WriteStartElement("Extended");
                    foreach (Extend relInstance in relInstancesInExtended)
                    {
                        if (serializationContext.Result.Failed)
                            break;

                        DomainClassXmlSerializer relInstanceSerializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
                        relInstanceSerializer.Write(serializationContext, relInstance, writer);
                    }
                    writer.WriteEndElement();
                }
            }

            {
                ReadOnlyCollection<Include> relInstancesToIncluded = Include.GetLinksToIncluded(element);
                // The Included wrapper is likewise omitted when the list is empty.
                if (!serializationContext.Result.Failed && relInstancesToIncluded.Count > 0)
                {
                    DomainRelationshipXmlSerializer shortFormRelSerializer = serializationContext.Directory.GetSerializer(Include.DomainClassId) as DomainRelationshipXmlSerializer;
                    writer.WriteStartElement("Included");
                    Type shortFormType = typeof(Include);
                    foreach (Include relInstance in relInstancesToIncluded)
                    {
                        if (serializationContext.Result.Failed)
                            break;

                        // Subclasses of Include carry their own data, so they are written in full;
                        // only the exact Include type is reduced to a moniker of its target.
                        if (relInstance.GetType() != shortFormType)
                        {
                            DomainClassXmlSerializer relInstanceSerializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
                            relInstanceSerializer.Write(serializationContext, relInstance, writer);
                            continue;
                        }

                        ModelElement target = relInstance.Included;
                        DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(target.GetDomainClass().Id);
                        // The short-form Include serializer is passed in so the reference is
                        // computed in the same way that CreateMonikerInstance later resolves it on
                        // read.
                        targetSerializer.WriteMoniker(serializationContext, target, writer, element, shortFormRelSerializer);
                    }
                    writer.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// This method is invoked in response to a write attempt on a breadcrumb for which no read-write fixup stategy is provided.
        /// </summary>
        /// <param name="directory">Serialization directory.</param>
        /// <param name="element">Model element instance.</param>
        /// <returns>A string representing the qualified name of the model element.</returns>
        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            if (directory == null) { throw new ArgumentNullException("directory"); }
            if (element == null) { throw new ArgumentNullException("element"); }

            UseCase castedElement = element as UseCase;

            string name = castedElement.Name;
            string scope = null;

            ModelElement useCaseModelInstance = castedElement.UseCaseModel;
            if (useCaseModelInstance != null)
            {
                DomainClassXmlSerializer sourceSerializer = directory.GetSerializer(useCaseModelInstance.GetDomainClass().Id);
                // The scope comes from the owning model's own serializer, so nesting is built up
                // recursively.
                scope = sourceSerializer.CalculateQualifiedName(directory, useCaseModelInstance);
            }

            // With no parent scope the name is made absolute, for example "/Login".
            if (string.IsNullOrEmpty(scope))
                return string.Format(CultureInfo.CurrentCulture, "/{0}", name);

            // An already absolute scope is joined directly: "/Model" and "Login" give
            // "/Model/Login".
            if (SimpleMonikerResolver.IsFullyQualified(scope))
                return string.Format(CultureInfo.CurrentCulture, "{0}/{1}", scope, name);

            // A relative scope gets a leading slash: "Model" and "Login" give "/Model/Login".
            return string.Format(CultureInfo.CurrentCulture, "/{0}/{1}", scope, name);
        }

        /// <summary>
        /// Gets the qualifier portion of the moniker for this element.
        /// </summary>
        /// <returns>The qualifier portion of the element's moniker.</returns>
        public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            if (directory == null) { throw new ArgumentNullException("directory"); }
            if (element == null) { throw new ArgumentNullException("element"); }

            // Cast to proper type
            UseCase castedElement = element as UseCase;

            // The name of the element is part of its qualified name so it can only be referenced from 
            // within the parent's scope
            ModelElement parent = castedElement.UseCaseModel;
            if (parent != null)
            {
                DomainClassXmlSerializer serializer = directory.GetSerializer(parent.GetDomainClass().Id);
                // The qualifier is passed up to the parent, so a use case takes its model's
                // qualifier and has none of its own.
                return serializer.GetMonikerQualifier(directory, parent);
            }
            // Must be a top level element with no qualifier
            return string.Empty;
        }

        #endregion
    }
}
