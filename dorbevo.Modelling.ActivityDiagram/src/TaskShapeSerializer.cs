using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using System.Resources;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Diagrams.GraphObject;
using dorbevo.Modelling.ActivityDiagram;

namespace dorbevo.Modelling.ActivityDiagram
{
    /// <summary>
    /// TaskShape serializer configured to handle the the possibility of derived classes
    /// </summary>
    public class TaskShapeSerializer : NodeShapeSerializer
    {
        #region Constructor, private state
        private Dictionary<string, DomainClassInfo> derivedClasses;
        private Dictionary<string, DomainClassInfo> derivedClassMonikers;
        #endregion // Constructor, private state

        #region Base overrides
        /// <summary>
        /// Returns the xml tag that must be used for this element.
        /// </summary>
        public override string XmlTagName
        {
            [DebuggerStepThrough]
            get
            {
                return "taskShape";
            }
        }
        /// <summary>
        /// Returns the xml tag that must be used for the moniker of this element.
        /// </summary>
        public override string MonikerTagName
        {
            [DebuggerStepThrough]
            get
            {
                return "taskShapeMoniker";
            }
        }
        /// <summary>
        /// Returns the name of the xml attribute that is used to hold the moniker of this element.
        /// </summary>
        public override string MonikerAttributeName
        {
            [DebuggerStepThrough]
            get
            {
                // Both the element Id and its moniker use this attribute, so a moniker reads the
                // same way the element writes its id.
                return "Id";
            }
        }

        /// <summary>
        /// Override of Read to handle derived classes.
        /// </summary>
        /// <param name="serializationContext">SerializationContext for the serializer.</param>
        /// <param name="element">Currently deserializing model element.</param>
        /// <param name="reader">XmlReader open on the xml being read.</param>
        /// <returns>Returns void.</returns>
        public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
            if (element == null) { throw new ArgumentNullException("element"); }
            if (reader == null) { throw new ArgumentNullException("reader"); }

            // Attributes are read before moving into the children, while the reader still sits on
            // the start tag.
            base.ReadPropertiesFromAttributes(serializationContext, element, reader);

            // An empty element such as <taskShape ... /> has no children, and stepping into it
            // would move the reader past the element.
            if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
            {
                SerializationUtilities.SkipToFirstChild(reader);
    
                while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
                {
                    // The base consumes the child elements it knows; any element still under the
                    // reader afterwards is unknown to this class.
                    base.ReadElements(serializationContext, element, reader);
                    //static elements are processed; this code is not relevant for this class; it is added to enable derived classes to be processed
                    if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
                    {
                        // An unknown child is reported and skipped rather than failing the load,
                        // so newer or hand-edited files still open.
                        ActivitySerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                        // Without this skip the loop would see the same element again and never
                        // end.
                        SerializationUtilities.Skip(reader);
                    }
                }
			}

            // Always run, even after a failure or for an empty element, so the reader leaves this
            // element and the caller's loop can go on with the next sibling.
            SerializationUtilities.Skip(reader); //end of TaskShape element
        }
        /// <summary>
        /// Override of TryCreateInstance to handle derived classes.
        /// </summary>
        /// <param name="serializationContext">SerializationContext for the serializer.</param>
        /// <param name="reader">XmlReader open on the xml being read.</param>
        /// <param name="partition">Target partition containing the model element instance.</param>
        /// <returns>Returns ModelElement (non-null) on success, (null) on failure.</returns>
        public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
            if (reader == null) { throw new ArgumentNullException("reader"); }
            if (partition == null) { throw new ArgumentNullException("partition"); }

            ModelElement modelElem = null;
            // Nothing is created after an earlier failure or when the reader is not on an element;
            // the null result then tells the caller to try other serializers.
            if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
            {
                //consult derived classes since we are not in a Read() operation and we need to find out the class of the
                //instance being created.
                string tagName = reader.LocalName;
                // Only the tag of this class itself is created here; any other tag is looked up
                // among the descendants of TaskShape.
                if (0 == string.Compare(tagName, XmlTagName, StringComparison.CurrentCulture))
                {
                    modelElem = CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                    //uninitialized means tagNames not yet calculated; just do it once per serializer instance
                    if (derivedClasses == null)
                    {
                        // The table is built on first use only, so derived classes or serializers
                        // registered after this point are not seen by this serializer instance.
                        ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    }
                    DomainClassInfo derivedClass = null;
                    // The table holds a null for no tag, so a tag with no entry and a tag mapped
                    // to null both leave the result null; the caller then treats the element as
                    // not belonging to this serializer.
                    if (derivedClasses.TryGetValue(tagName, out derivedClass) && derivedClass != null)
                    {
                        TaskShapeSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as TaskShapeSerializer;
                        modelElem = serializer.CreateInstance(serializationContext, reader, partition);
                    }
                }
            }
            return modelElem;
        }
        /// <summary>
        /// Instantiates the model element instance deserialized from the model file.
        /// </summary>
        /// <param name="serializationContext">SerializationContext for the serializer.</param>
        /// <param name="reader">XmlReader open on the xml being read.</param>
        /// <param name="partition">Target partition containing the model element instance.</param>
        /// <returns>Returns ModelElement (non-null) on success, (null) on failure.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            // A missing attribute gives null here, which the next step treats the same as an empty
            // value.
            string idValue = reader.GetAttribute("Id");
            Guid idGuid;

            try
            {
                if (string.IsNullOrEmpty(idValue))
                {
                    // A missing id gets a fresh Guid so the shape can still be created; the
                    // message records the id that was given, so references made to the old id will
                    // not find it.
                    idGuid = Guid.NewGuid(); //need an id
                    ActivitySerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, idGuid);
                }
                else
                {
                    // Text that is not a valid Guid throws here and is turned into an
                    // InvalidPropertyValue message below.
                    idGuid = new Guid(idValue);
                }

                // The shape is created with the id read from the file so that monikers written as
                // that id resolve to it.
                return new TaskShape(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, idGuid));
            }
            catch (ArgumentNullException)
            {
                ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idValue);
            }
            catch (FormatException)
            {
                ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idValue);
            }
            catch (OverflowException)
            {
                ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idValue);
            }

            // Null tells the caller that no instance was made; the reason has already been added
            // to the serialization result.
            return null;
        }
        /// <summary>
        /// Helper function to construct a look up table to accelerate serializer lookup of derived classes.  Used
        /// primarily for moniker processing as that doesn't go through the same derived classes discovery code as normal elements..
        /// </summary>
        /// <param name="serializationContext">SerializationContext for the serializer.</param>
        /// <param name="domainDataDirectory">Domain Data Directory for finding derived classes.</param>
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            // Tags compare with the current culture, the same rule used when matching the class's
            // own tag.
            this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(TaskShape.DomainClassId);
            ReadOnlyCollection<DomainClassInfo> derivedClassCollection = domainClass.AllDescendants;
            if (derivedClassCollection != null)
            {
                foreach (DomainClassInfo derivedClass in derivedClassCollection)
                {
                    //class cannot be abstract
                    Type implementationType = derivedClass.ImplementationClass;
                    // Abstract descendants are left out because no instance of them can be created
                    // from a tag.
                    if (!implementationType.IsAbstract)
                    {
                        //must have a serializer - needed to get TagName
                        DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
                        if (serializer != null)
                        {
                            string tagName = serializer.XmlTagName;
                            if (!string.IsNullOrEmpty(tagName))
                            {
                                // Dictionary.Add throws if two descendants share a tag name, so
                                // each derived class must have its own XmlTagName.
                                this.derivedClasses.Add(tagName, derivedClass);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Override of TryCreateMonikerInstance to handle derived classes.
        /// </summary>
        /// <param name="serializationContext">SerializationContext for the serializer.</param>
        /// <param name="reader">XmlReader open on the xml being read.</param>
        /// <param name="sourceRolePlayer">Non-Null source role player element of the relationship instance being deserialized.</param>
        /// <param name="relDomainClassId">The relationship class that the source and target belong to.</param>
        /// <param name="partition">Target partition containing the model element instance.</param>
        /// <returns>Returns Moniker instance (non-null) on success, (null) on failure.</returns>
        public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
            if (reader == null) { throw new ArgumentNullException("reader"); }
            if (sourceRolePlayer == null) { throw new ArgumentNullException("sourceRolePlayer"); }
            if (partition == null) { throw new ArgumentNullException("partition"); }

            Moniker moniker = null;
            // As with elements, a failed result or a reader not on an element gives a null
            // moniker.
            if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
            {
                //consult derived classes if we're not create an instance of self
                string tagName = reader.LocalName;
                // Only the moniker tag of this class itself is handled here; any other tag is
                // looked up among the descendant moniker tags.
                if (0 == string.Compare(tagName, MonikerTagName, StringComparison.CurrentCulture))
                {
                    moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                }
                else
                { 
                    //uninitialized means tagNames not yet calculated; just do it once per serializer instance
                    if (derivedClassMonikers == null)
                    {
                        // Built once per serializer instance on first use, like the element table;
                        // later registrations are not picked up.
                        ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
                    }
                    DomainClassInfo derivedClass = null;
                    if (derivedClassMonikers.TryGetValue(tagName, out derivedClass) && derivedClass != null)
                    {
                        TaskShapeSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as TaskShapeSerializer;
                        moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                    }
                }
            }
            return moniker;
        }
        /// <summary>
        /// Creates the moniker that refers to a TaskShape instance by its id.
        /// </summary>
        /// <param name="serializationContext">SerializationContext for the serializer.</param>
        /// <param name="reader">XmlReader open on the xml being read.</param>
        /// <param name="sourceRolePlayer">Non-Null source role player element of the relationship instance being deserialized.</param>
        /// <param name="relDomainClassId">The relationship class that the source and target belong to.</param>
        /// <param name="partition">Target partition containing the model element instance.</param>
        /// <returns>Returns Moniker instance (non-null) on success, (null) on failure.</returns>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            // The attribute text is unescaped before parsing, matching how it was written through
            // the XmlWriter.
            string monikerString = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));

            // An absent attribute yields null or empty text, which is reported as a missing
            // moniker instead of being parsed as a Guid.
            if (string.IsNullOrEmpty(monikerString))
            {
                ActivitySerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
                return null;
            }

            try
            {
                //normalize the id text
                Guid idGuid = new Guid(monikerString);
                // Any Guid text the parser accepts is rewritten in "D" form, so "{ABC...}" and
                // "abc..." both become the same hyphenated lowercase key that the written ids use.
                monikerString = idGuid.ToString("D", CultureInfo.CurrentCulture);
                // The key joins the id text with the relationship and the TaskShape class, so the
                // same id used under two relationships gives two separate monikers to resolve.
                Moniker result = new Moniker(new MonikerKey(monikerString, relDomainClassId, TaskShape.DomainClassId, partition.Store), partition.Store);
                //remember where the moniker was found
                result.Location = serializationContext.Location;
                // Line info exists only when the reader implements IXmlLineInfo; otherwise line
                // and column keep their default values.
                IXmlLineInfo xmlLineInfo = reader as IXmlLineInfo;
                if (xmlLineInfo != null)
                {
                    result.Line = xmlLineInfo.LineNumber;
                    result.Column = xmlLineInfo.LinePosition;
                }
                return result;
            }
            catch (FormatException)
            {
                ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerString);
                return null;
            }
            catch (OverflowException)
            {
                ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerString);
                return null;
            }
        }
        /// <summary>
        /// Helper function to construct a look up table to accelerate serializer lookup of derived classes.  Used
        /// primarily for moniker processing as that doesn't go through the same derived classes discovery code as
        /// normal elements.
        /// </summary>
        /// <param name="serializationContext">SerializationContext for the serializer.</param>
        /// <param name="domainDataDirectory">Domain Data Directory for finding derived classes.</param>
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            // Same comparer as the element table, so both tag lookups behave alike.
            this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(TaskShape.DomainClassId);
            ReadOnlyCollection<DomainClassInfo> derivedClassCollection = domainClass.AllDescendants;
            if (derivedClassCollection != null)
            {
                // Unlike the element table, abstract descendants are kept here, since a reference
                // names a class by its moniker tag and no instance is created.
                foreach (DomainClassInfo derivedClass in derivedClassCollection)
                {
                    //must have a serializer - needed to get TagName
                    DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
                    if (serializer != null)
                    {
                        string tagName = serializer.MonikerTagName;
                        if (!string.IsNullOrEmpty(tagName))
                        {
                            // Dictionary.Add throws if two descendants share a moniker tag, so
                            // each derived class must have its own MonikerTagName.
                            this.derivedClassMonikers.Add(tagName, derivedClass);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Writes the required xml attributes/elements representing the moniker instance to the current xml file
        /// accessed via the passed in XmlWriter.
        /// </summary>
        /// <param name="serializationContext">SerializationContext for the serializer.</param>
        /// <param name="element">Currently serializing source role model element.</param>
        /// <param name="writer">XmlWriter open on the xml being written.</param>
        /// <param name="sourceRolePlayer">Non-Null source role player element of the relationship instance being deserialized.</param>
        /// <param name="relSerializer">Relationship serializer to be used for serializing the relationship.</param>
        /// <returns>Returns void</returns>
        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
            if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
            if (element == null) { throw new ArgumentNullException("element"); }
            if (writer == null) { throw new ArgumentNullException("writer"); }
            if (sourceRolePlayer == null) { throw new ArgumentNullException("sourceRolePlayer"); }
            if (relSerializer == null) { throw new ArgumentNullException("relSerializer"); }

            // The value written is the id in "D" form, which is the form CreateMonikerInstance
            // normalizes back to when reading.
            string monikerValue = CalculateQualifiedName(serializationContext.Directory, element); 
            //unlike TryCreateMonikerInstance() route this one is straightforward - writes the type know to the serializer
            writer.WriteStartElement(MonikerTagName);
            // The same attribute name is read back by CreateMonikerInstance, so the two must stay
            // equal.
            writer.WriteAttributeString(MonikerAttributeName, monikerValue);
            writer.WriteEndElement();
        }
        
        /// <summary>
        /// Writes model element instance as xml element to the model file being serialized.
        /// </summary>
        /// <param name="serializationContext">SerializationContext for the serializer.</param>
        /// <param name="element">Currently serializing model element.</param>
        /// <param name="writer">XmlWriter open on the xml being written.</param>
        /// <param name="rootElementSettings">If element is a root (aggregate) element, this contains the settings.</param>
        /// <returns>Returns void</returns>
        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
            if (element == null) { throw new ArgumentNullException("element"); }
            if (writer == null) { throw new ArgumentNullException("writer"); }

            // A namespace is written only for a root element that has one; nested shapes use the
            // plain tag.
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
                // ToString(4) writes all four parts of the version, for example 1.0.0.0.
                writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
            }

            // The id is written before the other attributes and always in "D" form, so references
            // to it can be matched as plain text.
            writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture));

            base.WritePropertiesAsAttributes(serializationContext, element, writer);

            // write child elements which are part of an aggregation or composition
            if (!serializationContext.Result.Failed)
            {
                base.WriteElements(serializationContext, element, writer);
            }

            // Closes the element started above whether or not children were written.
            writer.WriteEndElement(); //done with TaskShape element - with children
        }

        /// <summary>
        /// Figure out what to use to save this model element as a role player in another relationship, like for target anchoring or
        /// containment.
        /// </summary>
        /// <param name="directory">Directory for finding serializers and domain models.</param>
        /// <param name="element">Model element to qualify.</param>
        /// <returns>Qualified name for the model element.</returns>
        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            if (directory == null) { throw new ArgumentNullException("directory"); }
            if (element == null) { throw new ArgumentNullException("element"); }
            TaskShape instance = element as TaskShape;
            //just return the id value as a string as the prefix is best worked out in more specialized methods
            return instance.Id.ToString("D", CultureInfo.CurrentCulture);
        }
        /// <summary>
        /// This method returns the moniker qualifier for a particular monikerized model element
        /// </summary>
        /// <param name="directory">Directory for finding serializers.</param>
        /// <param name="element">Element for which to obtain qualifier.</param>
        /// <returns>Returns string with qualifier (empty string for no qualifier)</returns>
        public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            if (directory == null) { throw new ArgumentNullException("directory"); }
            if (element == null) { throw new ArgumentNullException("element"); }
            // An empty qualifier means the id alone identifies the shape, with no prefix.
            return string.Empty;
        }
        #endregion // Base overrides
    } // TaskShapeSerializer class
} // dorbevo.Modelling.ActivityDiagram namespace
