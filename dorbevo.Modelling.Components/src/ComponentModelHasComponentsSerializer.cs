#pragma warning disable 1591

namespace dorbevo.Modelling.Components {
	
	
	/// <summary>
	/// Serializes ComponentModelHasComponents instances.
	/// </summary>
	public class ComponentModelHasComponentsSerializer : Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer {
		
		/// <summary>
		/// Dictionary of derived classes.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		
		/// <summary>
		/// Dictionary of derived class monikers.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;
		
		/// <summary>
		/// Creates a new instance of the serializer which uses the specified serializer to serialize all non-specific properties and elements.
		/// </summary>
		public ComponentModelHasComponentsSerializer() {
		}
		
		/// <summary>
		/// Qualified name of the current element.
		/// </summary>
		public override string XmlTagName {
			[System.Diagnostics.DebuggerStepThrough()]
			get {
				return "componentModelHasComponents";
			}
		}
		
		/// <summary>
		/// Gets the qualified moniker name of the element currently being indexed by deferred services.
		/// </summary>
		public override string MonikerTagName {
			[System.Diagnostics.DebuggerStepThrough()]
			get {
				return string.Empty;
			}
		}
		
		/// <summary>
		/// Gets the expected name of the nested property providing the moniker to the element currently being indexed
		/// by deferred services.
		/// </summary>
		public override string MonikerAttributeName {
			[System.Diagnostics.DebuggerStepThrough()]
			get {
				return string.Empty;
			}
		}
		
		/// <summary>
		/// Reads an element, including all properties, elements, and element body state.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to read into.</param>
		/// <param name="reader">XML reader from which to read the element.</param>
		public override void Read(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader) {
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
			if ((serializationContext.Result.Failed == false)) {
				if ((reader.IsEmptyElement == false)) {
					Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
					// The contained component must be the first child element; any other child
					// elements are handled afterwards by ReadElements.
					this.ReadTargetRolePlayer(serializationContext, element, reader);
					while (((!serializationContext.Result.Failed 
									&& (reader.EOF == false)) 
								&& (reader.NodeType == System.Xml.XmlNodeType.Element))) {
						this.ReadElements(serializationContext, element, reader);
						// ReadElements reads nothing here, so any child element left after the
						// component is reported as unexpected and skipped. Without the skip the
						// loop would never advance and would never end.
						if (((!serializationContext.Result.Failed 
										&& (reader.EOF == false)) 
									&& (reader.NodeType == System.Xml.XmlNodeType.Element))) {
							ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
				else {
					// An empty element holds no component, so the link has no target and is
					// reported as dangling. The loop and the target read are skipped entirely.
					ComponentsDesignerSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ComponentModelHasComponents");
				}
			}
			// Runs on every path, including after a failure or an empty element, so the reader
			// always leaves this link's element and the caller resumes at the next sibling.
			// Removing it would make the caller re-read this element or its children.
			Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}
		
		/// <summary>
		/// Reads the target role player of the specified element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element for which to read target role player.</param>
		/// <param name="reader">XML reader from which to read target role player.</param>
		protected virtual void ReadTargetRolePlayer(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader) {
			if ((serializationContext == null)) {
				throw new System.ArgumentNullException("serializationContext");
			}
			if ((element == null)) {
				throw new System.ArgumentNullException("element");
			}
			if ((reader == null)) {
				throw new System.ArgumentNullException("reader");
			}
			Microsoft.VisualStudio.Modeling.ModelElement targetRolePlayer = null;
			Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer targetRolePlayerSerializer = serializationContext.Directory.GetSerializer(dorbevo.Modelling.Components.Component.DomainClassId);
			// Scans the children in order and binds the first one that the component serializer
			// accepts. Each child it rejects is reported and skipped, so no more than one
			// component is ever bound.
			while ((serializationContext.Result.Failed == false)) {
				if (((reader.EOF == true) 
							|| (reader.NodeType != System.Xml.XmlNodeType.Element))) {
					break;
				}
				targetRolePlayer = targetRolePlayerSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if ((targetRolePlayer != null)) {
					// The target role must be set before the component's own Read runs, so the
					// component is already attached to this link while its contents are read.
					Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer((element as Microsoft.VisualStudio.Modeling.ElementLink), ComponentModelHasComponents.ComponentDomainRoleId, targetRolePlayer);
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer elementSerializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
					elementSerializer.Read(serializationContext, targetRolePlayer, reader);
					break;
				}
				else {
					ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
				}
			}
			// Reached when the children run out or the read fails before any component is
			// accepted; the link is then reported as dangling and left without a target.
			if ((targetRolePlayer == null)) {
				ComponentsDesignerSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ComponentModelHasComponents");
			}
		}
		
		/// <summary>
		/// Reads properties encoded as attributes for the given element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to read into.</param>
		/// <param name="reader">XML reader from which to read the element.</param>
		protected virtual void ReadPropertiesFromAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader) {
		}
		
		/// <summary>
		/// Reads elements which are children of self for the given element.  Calls each applicable nested element&apos;s
		/// Read method.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to read into.</param>
		/// <param name="reader">XML reader from which to read the element.  Reader is currently positioned on the first child element of self.</param>
		protected virtual void ReadElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader) {
		}
		
		/// <summary>
		/// Try to create an instance of the supported class from the XML that the reader is pointing at.
		/// Check the XML tag name as well as the domain class name against those recognized, look in
		/// segment directory if necessary.  Return <see langword="null"/> if inappropriate XML.
		/// </summary>
		public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition) {
			if ((serializationContext == null)) {
				throw new System.ArgumentNullException("serializationContext");
			}
			if ((reader == null)) {
				throw new System.ArgumentNullException("reader");
			}
			if ((partition == null)) {
				throw new System.ArgumentNullException("partition");
			}
			return this.InternalTryCreateInstance(serializationContext, reader, partition, false);
		}
		
		/// <summary>
		/// Try to create an instance of a derived class from the XML that the reader is pointing at.
		/// Check the XML tag name as well as the domain class name against those recognized, look in
		/// segment directory if necessary.  Return <see langword="null"/> if inappropriate XML.  Used when matching relationship
		/// as part of a moniker reference (not defined in same file), where the relationship element is
		/// owned by some element other than the source and/or target.
		/// </summary>
		public override Microsoft.VisualStudio.Modeling.ElementLink TryCreateDerivedInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition) {
			if ((serializationContext == null)) {
				throw new System.ArgumentNullException("serializationContext");
			}
			if ((reader == null)) {
				throw new System.ArgumentNullException("reader");
			}
			if ((partition == null)) {
				throw new System.ArgumentNullException("partition");
			}
			return (this.InternalTryCreateInstance(serializationContext, reader, partition, true) as Microsoft.VisualStudio.Modeling.ElementLink);
		}
		
		/// <summary>
		/// Helper to try to create an instance of the supported class or a derived class from the XML that the reader is pointing at.
		/// Check the XML tag name as well as the domain class name against those recognized, look in
		/// segment directory if necessary.  Return <see langword="null"/> if inappropriate XML.  Concrete elements can be checked, with
		/// derivedTypesOnly == <param name="false"/>; this is used when serializing from the serializer
		/// directory.  Only derived types can be checked with derivedTypesOnly == <param name="true"/>; this is used when
		/// instantiating a relationship referenced through a moniker from an element not owned by the source
		/// or target.
		/// </summary>
		private Microsoft.VisualStudio.Modeling.ModelElement InternalTryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition, bool derivedTypesOnly) {
			Microsoft.VisualStudio.Modeling.ModelElement newElement = null;
			if ((serializationContext.Result.Failed == false)) {
				if (((reader.EOF == false) 
							&& (reader.NodeType == System.Xml.XmlNodeType.Element))) {
					string xmlTagName = reader.LocalName;
					// The base tag is accepted only on a concrete lookup. A derived-only lookup
					// always goes through the table, so the base type itself is never created that
					// way.
					if (((derivedTypesOnly == false) 
								&& (string.Compare(xmlTagName, this.XmlTagName, System.StringComparison.CurrentCulture) == 0))) {
						newElement = this.CreateInstance(serializationContext, reader, partition);
					}
					else {
						// The table is built once, on first use, from the partition's domain
						// directory, and is then kept for the life of this serializer instance.
						if ((this.derivedClasses == null)) {
							this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
						}
						Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
						// A tag that is not in the table leaves newElement null, which tells the
						// caller the XML was not appropriate.
						if (((this.derivedClasses.TryGetValue(xmlTagName, out derivedClass) == true) 
									&& (derivedClass != null))) {
							// The cast assumes every derived link's serializer derives from this
							// class. The tag match is case-sensitive and uses the current culture.
							dorbevo.Modelling.Components.ComponentModelHasComponentsSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as dorbevo.Modelling.Components.ComponentModelHasComponentsSerializer;
							newElement = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
						}
					}
				}
			}
			return newElement;
		}
		
		/// <summary>
		/// Create an instance of the supported class from the XML that the reader is pointing at prior to inspecting the class type - an empty ComponentModelHasComponents needed up to this point.
		/// </summary>
		protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition) {
			// Both ends are placeholders because the roles are not known until the children are
			// read. Index 0 is the ComponentModel role and index 1 the Component role;
			// ReadTargetRolePlayer later fills in the Component end.
			Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments = new Microsoft.VisualStudio.Modeling.RoleAssignment[2];
			roleAssignments[0] = Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(dorbevo.Modelling.Components.ComponentModelHasComponents.ComponentModelDomainRoleId);
			roleAssignments[1] = Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(dorbevo.Modelling.Components.ComponentModelHasComponents.ComponentDomainRoleId);
			return new dorbevo.Modelling.Components.ComponentModelHasComponents(partition, roleAssignments);
		}
		
		/// <summary>
		/// Construct the derived class lookup table.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Root domain directory.</param>
		private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory) {
			this.derivedClasses = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ComponentModelHasComponents.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedDomainClasses = domainClass.AllDescendants;
			if ((derivedDomainClasses != null)) {
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedDomainClass in derivedDomainClasses) {
					System.Type domainClassImplementationType = derivedDomainClass.ImplementationClass;
					// Abstract descendants are left out because they can never be instantiated
					// from XML.
					if ((domainClassImplementationType.IsAbstract == false)) {
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
						if ((derivedClassSerializer != null)) {
							string derivedXmlTagName = derivedClassSerializer.XmlTagName;
							if ((string.IsNullOrEmpty(derivedXmlTagName) == false)) {
								// Add throws if two descendants report the same tag. Descendants
								// with a null or empty tag are never registered.
								this.derivedClasses.Add(derivedXmlTagName, derivedDomainClass);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Try to create a moniker instance from the XML that the reader is pointing at, referenced from the indexing process and only from a relationship outside the source or target.
		/// Check the XML tag name as well as the domain class name against those recognized, look in
		/// segment directory if necessary.  Return null if inappropriate XML.
		/// </summary>
		public override Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition) {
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
			Microsoft.VisualStudio.Modeling.Moniker monikerInst = null;
			if ((serializationContext.Result.Failed == false)) {
				if (((reader.EOF == false) 
							&& (reader.NodeType == System.Xml.XmlNodeType.Element))) {
					string xmlTagName = reader.LocalName;
					// MonikerTagName is empty, and an element's local name is never empty, so this
					// branch never matches. Every moniker lookup therefore falls through to the
					// derived-class table.
					if ((string.Compare(xmlTagName, this.MonikerTagName, System.StringComparison.CurrentCulture) == 0)) {
						monikerInst = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
					else {
						if ((this.derivedClassMonikers == null)) {
							this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
						}
						Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
						if (((this.derivedClassMonikers.TryGetValue(xmlTagName, out derivedClass) == true) 
									&& (derivedClass != null))) {
							dorbevo.Modelling.Components.ComponentModelHasComponentsSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as dorbevo.Modelling.Components.ComponentModelHasComponentsSerializer;
							monikerInst = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
						}
					}
				}
			}
			return monikerInst;
		}
		
		/// <summary>
		/// Create a moniker from the XML that the reader is pointing at.
		/// </summary>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition) {
			// Reached only when a derived serializer does not override this method, because the
			// empty moniker tag never matches in TryCreateMonikerInstance.
			throw new System.NotSupportedException();
		}
		
		/// <summary>
		/// Construct the derived class moniker lookup table.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Root domain directory.</param>
		private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory) {
			this.derivedClassMonikers = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ComponentModelHasComponents.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedDomainClasses = domainClass.AllDescendants;
			if ((derivedDomainClasses != null)) {
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedDomainClass in derivedDomainClasses) {
					// Unlike the element table, abstract descendants are not filtered out here.
					// Only the presence of a moniker tag decides whether a descendant is
					// registered.
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
					if ((derivedClassSerializer != null)) {
						string derivedXmlTagName = derivedClassSerializer.MonikerTagName;
						if ((string.IsNullOrEmpty(derivedXmlTagName) == false)) {
							this.derivedClassMonikers.Add(derivedXmlTagName, derivedDomainClass);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Moniker serialization not supported.
		/// </summary>
		public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer) {
			// No moniker is written for this link; the message is reported to the serialization
			// context instead.
			ComponentsDesignerSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ComponentModelHasComponents");
		}
		
		/// <summary>
		/// Serialize the given element class into xml.
		/// </summary>
		public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings) {
			if ((serializationContext == null)) {
				throw new System.ArgumentNullException("serializationContext");
			}
			if ((element == null)) {
				throw new System.ArgumentNullException("element");
			}
			if ((writer == null)) {
				throw new System.ArgumentNullException("writer");
			}
			// The namespace is used only when a non-empty target namespace is given. Otherwise the
			// element is written without a namespace.
			if (((rootElementSettings != null) 
						&& (string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace) == false))) {
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else {
				writer.WriteStartElement(this.XmlTagName);
			}
			if (((rootElementSettings != null) 
						&& (rootElementSettings.Version != default(System.Version)))) {
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			// The component is written inline as a child of the link element. This mirrors Read,
			// which expects the component as the first child.
			ComponentModelHasComponents link = element as ComponentModelHasComponents;
			Microsoft.VisualStudio.Modeling.ModelElement relatedElement = link.Component;
			Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer relatedElementSerializer = serializationContext.Directory.GetSerializer(relatedElement.GetDomainClass().Id);
			relatedElementSerializer.Write(serializationContext, relatedElement, writer);
			// WriteElements is skipped once the component write has failed, but WriteEndElement
			// still runs so the start and end elements stay balanced.
			if ((serializationContext.Result.Failed == false)) {
				this.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}
		
		/// <summary>
		/// Write attributes for all non-target properties custom serialized on the element.
		/// </summary>
		protected virtual void WritePropertiesAsAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer) {
		}
		
		/// <summary>
		/// Write out all elements owned by the element.
		/// </summary>
		protected virtual void WriteElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer) {
		}
		
		/// <summary>
		/// Method used to disambiguate get names from a serialization manager.
		/// </summary>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element) {
			if ((directory == null)) {
				throw new System.ArgumentNullException("directory");
			}
			if ((element == null)) {
				throw new System.ArgumentNullException("element");
			}
			ComponentModelHasComponents link = element as ComponentModelHasComponents;
			// Qualification comes from the owning ComponentModel, so the link shares its owner's
			// qualified name. A link with no owner gets an empty name.
			Microsoft.VisualStudio.Modeling.ModelElement componentModel = link.ComponentModel;
			if ((componentModel != null)) {
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer componentModelSerializer = directory.GetSerializer(componentModel.GetDomainClass().Id);
				return componentModelSerializer.CalculateQualifiedName(directory, componentModel);
			}
			return string.Empty;
		}
		
		/// <summary>
		/// Method used to determine whether there would be ambiguity using the qualified ids.
		/// </summary>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element) {
			if ((directory == null)) {
				throw new System.ArgumentNullException("directory");
			}
			if ((element == null)) {
				throw new System.ArgumentNullException("element");
			}
			ComponentModelHasComponents link = element as ComponentModelHasComponents;
			// The moniker qualifier is likewise taken from the owning ComponentModel, and is empty
			// when there is no owner.
			Microsoft.VisualStudio.Modeling.ModelElement componentModel = link.ComponentModel;
			if ((componentModel != null)) {
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer componentModelSerializer = directory.GetSerializer(componentModel.GetDomainClass().Id);
				return componentModelSerializer.GetMonikerQualifier(directory, componentModel);
			}
			return string.Empty;
		}
		
		/// <summary>
		/// Flags the serializer as needing an actual GUID.
		/// </summary>
		public override bool SerializesId {
			// This link is written without an id attribute.
			get {
				return false;
			}
		}
		
		/// <summary>
		/// Flags the serializer as needing the qualified tag name during serialization.
		/// </summary>
		public override bool UsesFullForm {
			// The full, qualified tag form is used for this link during serialization.
			get {
				return true;
			}
		}
	}
}
#pragma warning restore 1591
