namespace dorbevo.Modelling.Components {
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	
	/// <summary>
	/// Serializer class for the ComponentShape domain class.
	/// </summary>
	public class ComponentShapeSerializer : Microsoft.VisualStudio.Modeling.Diagrams.NodeShapeSerializer {
		/// <summary>
		/// Keeps track of immediate derived classes of ComponentShape and their serializers.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		
		/// <summary>
		/// Keeps track of immediate derived classes of ComponentShape and their serializers.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		/// <summary>
		/// The lookup tables start null and are filled lazily by the TryCreate methods, so
		/// construction does no directory work.
		/// </summary>
		public ComponentShapeSerializer() : 
				base() {
		}
		
		/// <summary>
		/// Returns the tag name to use for the XML element that represents this
		/// domain class instance.
		/// </summary>
		public override string XmlTagName {
			[System.Diagnostics.DebuggerStepThrough()]
			get {
				return "componentShape";
			}
		}
		
		/// <summary>
		/// Returns the tag name to use for the XML element that represents the moniker
		/// for this domain class instance.
		/// </summary>
		public override string MonikerTagName {
			[System.Diagnostics.DebuggerStepThrough()]
			get {
				return "componentShapeMoniker";
			}
		}
		
		/// <summary>
		/// Returns the attribute name to use when writing the value of the moniker
		/// for an instance of this domain class.
		/// </summary>
		public override string MonikerAttributeName {
			[System.Diagnostics.DebuggerStepThrough()]
			get {
				return "Id";
			}
		}
		
		/// <summary>
		/// Reads this domain class's attributes and child XML elements and sets the property values
		/// and relationship links of the in-memory instance of the domain class.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Domain object into which to read the serialized data.</param>
		/// <param name="reader">Xml reader from which to read the serialized data.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader) {
			if ((serializationContext == null)) {
				throw new System.ArgumentNullException("serializationContext");
			}
			if ((element == null)) {
				throw new System.ArgumentNullException("element");
			}
			if ((reader == null)) {
				throw new System.ArgumentNullException("reader");
			}
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// Child elements are read only when attribute reading succeeded and the element has
			// content; for an empty element the reader stays on it and the final Skip moves past
			// it.
			if (((serializationContext.Result.Failed == false) 
						&& (reader.IsEmptyElement == false))) {
				// Skip past the current element and go to the first child element.            
				SerializationUtilities.SkipToFirstChild(reader);
				while (((serializationContext.Result.Failed == false) 
							&& ((reader.EOF == false) 
							&& (reader.NodeType == System.Xml.XmlNodeType.Element)))) {
					this.ReadElements(serializationContext, element, reader);
					// If at the end of the loop the reader is still on an element,
					// then that element is unexpected and will be skipped.
					// Note: except for the case when serialization fails; an unknown element
					// is expected in this case because serializaiton didn't attempt to
					// read any of the XML and therefore didn't advance the reader.)
					if (((serializationContext.Result.Failed == false) 
								&& ((reader.EOF == false) 
								&& (reader.NodeType == System.Xml.XmlNodeType.Element)))) {
						// An element ReadElements left unconsumed is reported and skipped, so one
						// unknown child does not stop the remaining children from being read.
						ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			// Skip past the current end element so that the reader is at the
			// start of the the next sibling element when this method returns.
			SerializationUtilities.Skip(reader);
		}
		
		/// <summary>
		/// Reads an XML element that expresses the serialized state of an instance
		/// of the current domain class. If the XML element has the correct tag name
		/// for the current domain class, then the in-memory instance of this domain class 
		/// is returned; otherwise, null is returned.
		/// <para>This method does not guarantee that the returned instance is fully populated
		/// with all of its embedded child elements.</para>
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml reader from which to read the serialized data.</param>
		/// <param name="partition">The Partition into which to try and create the instance into;
		/// this parameter must be non-null.</param>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition) {
			if ((serializationContext == null)) {
				throw new System.ArgumentNullException("serializationContext");
			}
			if ((reader == null)) {
				throw new System.ArgumentNullException("reader");
			}
			if ((partition == null)) {
				throw new System.ArgumentNullException("partition");
			}
			ModelElement createdElement = null;
			// Returns null without touching the reader when a prior failure occurred or the reader
			// is not on an element, so callers can try another serializer on the same node.
			if (((serializationContext.Result.Failed == false) 
						&& ((reader.EOF == false) 
						&& (reader.NodeType == System.Xml.XmlNodeType.Element)))) {
				string elementName = reader.LocalName;
				if ((string.Compare(elementName, this.XmlTagName, System.StringComparison.CurrentCulture) == 0)) {
					createdElement = this.CreateInstance(serializationContext, reader, partition);
				}
				else {
					// The table is built on first use and kept for the life of this serializer;
					// descendants registered later are not picked up.
					if ((this.derivedClasses == null)) {
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo classInfo = null;
					if ((this.derivedClasses.TryGetValue(elementName, out classInfo) && (classInfo != null))) {
						// The serializer found here is expected to derive from
						// ComponentShapeSerializer; if it does not, the cast yields null and the
						// next line throws.
						ComponentShapeSerializer serializer = (serializationContext.Directory.GetSerializer(classInfo.Id) as ComponentShapeSerializer);
						createdElement = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return createdElement;
		}
		
		/// <summary>
		/// Creates a properly initialized instance of the domain class represented by
		/// this serializer.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml reader from which to read the serialized data.</param>
		/// <param name="partition">The Partition into which to create the instance; this
		/// parameter must be non-null.</param>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) {
			string id = reader.GetAttribute("Id");
			Guid elementId;
			try {
				if ((string.IsNullOrEmpty(id) == true)) {
					// A fresh Guid keeps creation going so later errors still point at this
					// element, but nothing in the file can refer to the new id.
					elementId = Guid.NewGuid();
					// The id attribute is missing which means that this element won't be able to be
					// referenced elsewhere in the model XML.  Although this is going to eventually
					// cause deserialization to fail, the reader has already advanced which will prevent
					// the errors from being helpful (line & column info will be wrong).  So issue an
					// error here so that instead of "element x missing required property" will get an
					// error like "element x at line:y, column:z missing required property" plus a
					// message that the id attribute is missing.
					ComponentsDesignerSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, elementId);
				}
				else {
					// new Guid throws FormatException for text that is not a Guid; the catch
					// blocks below turn that into a serialization message and a null result
					// instead of an exception.
					elementId = new Guid(id);
				}
				// The element is created with the id read from the file so that monikers elsewhere
				// in the file, which carry that same Guid text, resolve to this instance.
				return (ModelElement) (new ComponentShape(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, elementId)));
			}
			catch (System.ArgumentNullException ) {
				ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(System.Guid), id);
				return null;
			}
			catch (System.FormatException ) {
				ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(System.Guid), id);
				return null;
			}
			catch (System.OverflowException ) {
				ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(System.Guid), id);
				return null;
			}
		}
		
		/// <summary>
		/// Sets up the lookup table used to lookup the serializer based on the tag name for a 
		/// xml element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory) {
			// Keys are matched with the current culture, the same comparison TryCreateInstance
			// uses against XmlTagName, so lookups agree with the direct tag check.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(ComponentShape.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> subDomainClasses = domainClassInfo.AllDescendants;
			if ((subDomainClasses != null)) {
				foreach (DomainClassInfo derivedClassInfo in subDomainClasses) {
					// Tag names are NOT to be put into the lookup table if the class referred to
					// by the tag name is abstract because an instance of that class will never be
					// serialized in a model file.
					System.Type implementationClass = derivedClassInfo.ImplementationClass;
					// Only concrete classes are registered, so a tag naming an abstract class
					// yields null from TryCreateInstance rather than an instance.
					if ((implementationClass.IsAbstract == false)) {
						// Returns null if this class doesn't have a serializer registered.
						DomainClassXmlSerializer serializerForDerived = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
						if ((serializerForDerived != null)) {
							string elementNameForDerivedClass = serializerForDerived.XmlTagName;
							if ((string.IsNullOrEmpty(elementNameForDerivedClass) == false)) {
								// Dictionary.Add throws if two non-abstract descendants report the
								// same tag name, so tag names must be unique across the subtree.
								this.derivedClasses.Add(elementNameForDerivedClass, derivedClassInfo);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Reads an XML element that expresses the serialized state of an instance
		/// of the domain class moniker which is the current serializer's moniker domain class.
		/// If the XML element has the correct tag name for the current domain class moniker,
		/// then the in-memory instance of this domain class moniker is returned; otherwise, null
		/// is returned.
		/// <para>This method does not guarantee that the returned instance is fully populated
		/// with all of its embedded child elements.</para>
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml reader from which to read the serialized data.</param>
		/// <param name="sourceRolePlayer">Source role player for the owned moniker; must be non-null.</param>
		/// <param name="relDomainClassId">Id of the relationship that "points" to the moniker
		/// being deserialized.</param>
		/// <param name="partition">The Partition in which the new moniker instance is to be created;
		/// this parameter must be non-null.</param>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, System.Guid relDomainClassId, Partition partition) {
			if ((serializationContext == null)) {
				throw new System.ArgumentNullException("serializationContext");
			}
			if ((reader == null)) {
				throw new System.ArgumentNullException("reader");
			}
			if ((sourceRolePlayer == null)) {
				throw new System.ArgumentNullException("sourceRolePlayer");
			}
			if ((partition == null)) {
				throw new System.ArgumentNullException("partition");
			}
			Moniker createdGeneratedMoniker = null;
			if (((serializationContext.Result.Failed == false) 
						&& ((reader.EOF == false) 
						&& (reader.NodeType == System.Xml.XmlNodeType.Element)))) {
				string elementName = reader.LocalName;
				if ((string.Compare(elementName, this.MonikerTagName, System.StringComparison.CurrentCulture) == 0)) {
					createdGeneratedMoniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else {
					if ((this.derivedClassMonikers == null)) {
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo monikerClassInfo = null;
					if ((this.derivedClassMonikers.TryGetValue(elementName, out monikerClassInfo) && (monikerClassInfo != null))) {
						ComponentShapeSerializer serializer = (serializationContext.Directory.GetSerializer(monikerClassInfo.Id) as ComponentShapeSerializer);
						createdGeneratedMoniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return createdGeneratedMoniker;
		}
		
		/// <summary>
		/// Creates a properly initialized instance of the moniker domain class (the moniker class
		/// associated with the domain class represented by this serializer).
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml reader from which to read the serialized data.</param>
		/// <param name="sourceRolePlayer">Source role player for the owned moniker; must be non-null.</param>
		/// <param name="relDomainClassId">Id of the relationship that "points" to the moniker
		/// being deserialized.</param>
		/// <param name="partition">The Partition in which the new moniker instance is to be created;
		/// this parameter must be non-null.</param>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, System.Guid relDomainClassId, Partition partition) {
			string id = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			// A missing or empty Id makes the reference unresolvable, so an error is reported and
			// no moniker is created.
			if ((string.IsNullOrEmpty(id) == true)) {
				ComponentsDesignerSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			try {
				Guid guid = new Guid(id);
				// Rewriting the parsed value in "D" form means any accepted Guid spelling of the
				// same id (braces, no hyphens, different case) produces the same moniker key text
				// as CalculateQualifiedName writes, so references resolve no matter how the file
				// spelled them.
				id = guid.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
				Moniker retVal = new Moniker(new MonikerKey(id, relDomainClassId, ComponentShape.DomainClassId, partition.Store), partition.Store);
				// Location, line and column are recorded so that a reference that later fails to
				// resolve can be reported at its place in the file.
				retVal.Location = serializationContext.Location;
				IXmlLineInfo lineInfo = (reader as IXmlLineInfo);
				if ((lineInfo != null)) {
					retVal.Line = lineInfo.LineNumber;
					retVal.Column = lineInfo.LinePosition;
				}
				return retVal;
			}
			catch (System.FormatException ) {
				ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(System.Guid), id);
				return null;
			}
			catch (System.OverflowException ) {
				ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(System.Guid), id);
				return null;
			}
		}
		
		/// <summary>
		/// Sets up the lookup table used to lookup the serializer based on the tag name for a 
		/// xml element representing a moniker for a domain class.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory) {
			// Unlike the element table, abstract descendants are kept here, since a moniker can
			// name an element through any class in the hierarchy.
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(ComponentShape.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> subDomainClasses = domainClassInfo.AllDescendants;
			if ((subDomainClasses != null)) {
				foreach (DomainClassInfo derivedClassInfo in subDomainClasses) {
					// Returns null if this class doesn't have a serializer registered.
					DomainClassXmlSerializer serializerForDerived = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if ((serializerForDerived != null)) {
						string monikerElementNameForDerivedClass = serializerForDerived.MonikerTagName;
						if ((string.IsNullOrEmpty(monikerElementNameForDerivedClass) == false)) {
							// Add throws on a duplicate moniker tag name among descendants, so
							// these names must also be unique.
							this.derivedClassMonikers.Add(monikerElementNameForDerivedClass, derivedClassInfo);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Writes the XML element representing the moniker for an instance of this domain class.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Domain object of which to write a moniker for.</param>
		/// <param name="writer">Xml writer to which to write the serialized data.</param>
		/// <param name="sourceRolePlayer">Source role player for the owned moniker; must be non-null.</param>
		/// <param name="relSerializer">Serializer for the relationship that points at the
		/// moniker being written; must be non-null.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer) {
			if ((serializationContext == null)) {
				throw new System.ArgumentNullException("serializationContext");
			}
			if ((element == null)) {
				throw new System.ArgumentNullException("element");
			}
			if ((writer == null)) {
				throw new System.ArgumentNullException("writer");
			}
			if ((sourceRolePlayer == null)) {
				throw new System.ArgumentNullException("sourceRolePlayer");
			}
			if ((relSerializer == null)) {
				throw new System.ArgumentNullException("relSerializer");
			}
			string qualifiedName = this.CalculateQualifiedName(serializationContext.Directory, element);
			writer.WriteStartElement(this.MonikerTagName);
			// The Id attribute holds the same text CalculateQualifiedName returns, which
			// CreateMonikerInstance parses back into a Guid.
			writer.WriteAttributeString(this.MonikerAttributeName, qualifiedName);
			writer.WriteEndElement();
		}
		
		/// <summary>
		/// Writes the XML element representing the serialized state of an instance of this
		/// domain class. Writes all supporting namespace schema in the root XML element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Domain object of which to write out the serialized state.</param>
		/// <param name="writer">Xml writer to which to write the serialized data.</param>
		/// <param name="rootElementSettings">The settings for the root element.  For instance,
		/// for a domain model serializer, this will be a instance containing the model's target
		/// namespace and version number.  May be null.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings) {
			if ((serializationContext == null)) {
				throw new System.ArgumentNullException("serializationContext");
			}
			if ((element == null)) {
				throw new System.ArgumentNullException("element");
			}
			if ((writer == null)) {
				throw new System.ArgumentNullException("writer");
			}
			// Generate writer to write out the context specific element tag with the target namespace.
			if (((rootElementSettings != null) 
						&& (string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace) == false))) {
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else {
				writer.WriteStartElement(this.XmlTagName);
			}
			if (((rootElementSettings != null) 
						&& (rootElementSettings.Version != null))) {
				// Version.ToString(4) throws if the version lacks build or revision parts, so a
				// Version passed here must have all four components.
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}
			// The Id is written before the other attributes in "D" form, the same form
			// CalculateQualifiedName gives, so monikers written elsewhere match this value when
			// the file is read back.
			writer.WriteAttributeString("Id", element.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture));
			// Write all properties as attributes.
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Child elements are skipped once writing properties has failed, but the end element
			// is still written so the XML stays well formed.
			if ((serializationContext.Result.Failed == false)) {
				this.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}
		
		/// <summary>
		/// Calculates the appropriate string to use as the qualified name for 
		/// the specified elements
		/// </summary>
		/// <param name="element">The ComponentShape element to calculate a qualified name for</param>
		/// <param name="directory">Serializer directory from which to retrieve serializers.</param>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element) {
			if ((directory == null)) {
				throw new System.ArgumentNullException("directory");
			}
			if ((element == null)) {
				throw new System.ArgumentNullException("element");
			}
			// The cast yields null for an element that is not a ComponentShape, which then throws
			// on the next line; callers must pass a ComponentShape.
			ComponentShape typedElement = (element as ComponentShape);
			// The moniker text is the element's own Guid, so a reference stays valid when any
			// other property of the shape changes.
			return typedElement.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
		}
		
		/// <summary>
		/// This method is called when the caller needs to get the Qualified name for the specified element or any one of
		/// its dependents.
		/// The idea is that elements can depend on other elements for their names since the other element could
		/// change.  The element provides delegation method for getting another element's qualifier.
		/// The qualifier is not the entire qualified name.  The qualifier for elements without dependents is the
		/// null string.
		///  </summary>
		/// <param name="directory">Serializer directory from which to retrieve XmlSerializer's.</param>
		/// <param name="element">DslModeling::Element to get the qualifier for</param>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element) {
			if ((directory == null)) {
				throw new System.ArgumentNullException("directory");
			}
			if ((element == null)) {
				throw new System.ArgumentNullException("element");
			}
			// An empty qualifier is returned because the name is the Guid alone and depends on no
			// other element.
			return string.Empty;
		}
	}
}
