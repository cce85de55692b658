namespace dorbevo.Modelling.ActivityDiagram {/// <summary>
	/// This class is suitable as a base class for NodeShapeSerializers which must override deserialization behavior for compatibility reasons.
	/// </summary>
	public class CommentBoxShapeSerializer : global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShapeSerializer {
		
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;
		
		/// <summary>
		/// Initializes a new instance of <see cref="CommentBoxShapeSerializer"/>.
		/// </summary>
		public CommentBoxShapeSerializer() {
		}
		/// <summary>
		/// Retrieves the name of the XML tag representing <see cref="CommentBoxShape"/> as a custom serialized type.
		/// </summary>
		public override string XmlTagName {
			[global::System.Diagnostics.DebuggerStepThrough()]
			get { return "commentBoxShape"; }
		}
		/// <summary>
		/// Retrieves the name of the XML tag representing instances of <see cref="CommentBoxShape"/> as a moniker.
		/// </summary>
		public override string MonikerTagName {
			[global::System.Diagnostics.DebuggerStepThrough()]
			get { return "commentBoxShapeMoniker"; }
		}
		
		/// <summary>
		/// Retrieves the name of the XML attribute which serializes the optional moniker of instances of <see cref="CommentBoxShape"/>.
		/// </summary>
		public override string MonikerAttributeName {
			[global::System.Diagnostics.DebuggerStepThrough()]
			get { return "Id"; }
		}
		
		/// <summary>
		/// Reads instance data from the current <paramref name="reader" /> position,
		/// sets properties and builds related objects.
		/// </summary>
		/// <param name="serializationContext">An active <see cref="SerializationContext" /> for the load operation.</param>
		/// <param name="element">The element instance to be populated with properties, roles, and nested elements from the <paramref name="reader" /> current position.</param>
		/// <param name="reader">An open <see cref="XmlReader" /> positioned at the start tag of the element representing the instance of the element.</param>
		public override void Read(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader) {
			if (serializationContext == null) {
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (element == null) {
				throw new global::System.ArgumentNullException("element");
			}
			if (reader == null) {
				throw new global::System.ArgumentNullException("reader");
			}
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// Once reading attributes has failed, no child elements are read, but the final skip
			// still runs so the reader stays in step with the document.
			if (serializationContext.Result.Failed) {
			}
			else if (reader.IsEmptyElement) {
			}
			else {
				// Moves the reader onto the first child, so the loop below sees only child
				// elements. The loop stops at the parent's end tag, when the reader reaches the
				// end, or when the context has failed.
				global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
				while (!serializationContext.Result.Failed
					&& !reader.EOF
						&& (reader.NodeType == global::System.Xml.XmlNodeType.Element)) {
					// ReadElements consumes the child elements it recognises; any element still
					// under the reader afterwards was not understood, so it is reported and
					// skipped. Without the skip the loop would see the same element again on every
					// pass.
					this.ReadElements(serializationContext, element, reader);
					if (!serializationContext.Result.Failed
						&& !reader.EOF
							&& (reader.NodeType == global::System.Xml.XmlNodeType.Element)) {
						ActivitySerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
				}
			}
			// The reader is skipped here whether the read succeeded, failed or the element was
			// empty, so the caller always resumes after this element's end tag and never inside
			// it.
			global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}
		
		/// <summary>
		/// Tries to create a new instance of the domain element represented in the xml serialization data
		///  in <paramref name="reader"/>. The tag name of the current element indicates which domain element
		/// to create. If the tag name matches the <see cref="DomainClassXmlSerializer{ExType}.XmlTagName"/> for
		/// this serializer, we just call <see cref="DomainClassXmlSerializer.CreateInstance"/>. If the tag name
		/// does not match, then we're checking for a derived class type or a class that is substitutable for this
		/// type. We look up all non-abstract derived classes (including this class) and check the XmlTagName of each serializer
		/// for a matching xml tag name.
		/// </summary>
		/// <param name="serializationContext">An active context for the load operation.</param>
		/// <param name="reader">An open XmlReader positioned at the start tag of the element representing the instance of the element to be created.</param>
		/// <param name="partition">&lt;see cref="Partition&gt;"/&gt; to add element to.</param>
		/// <returns>If successful, a newly created <see cref="CommentBoxShape"/> element; otherwise, <lang langref="null" />.</returns>
		public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition) {
			if (serializationContext == null) {
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (reader == null) {
				throw new global::System.ArgumentNullException("reader");
			}
			if (partition == null) {
				throw new global::System.ArgumentNullException("partition");
			}
			global::Microsoft.VisualStudio.Modeling.ModelElement instance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element) {
				string tagName = reader.LocalName;
				// An exact match with this serializer's tag creates a plain CommentBoxShape
				// without building the derived-class table.
				if (string.Compare(tagName, this.XmlTagName, global::System.StringComparison.CurrentCulture) == 0) {
					instance = this.CreateInstance(serializationContext, reader, partition);
				}
				else {
					// The table is built once, on the first tag that does not match, and is kept
					// for the life of this serializer. It must be built lazily because the domain
					// data directory comes from the partition passed in.
					if (this.derivedClasses == null) {
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					// The lookup table covers every concrete descendant of CommentBoxShape,
					// including this class, keyed by its XML tag. A tag that is not in the table
					// leaves the instance null, which tells the caller the element is not a
					// comment box of any kind.
					if (this.derivedClasses.TryGetValue(tagName, out derivedClass) && derivedClass != null) {
						// The derived class's own serializer creates the element, so any creation
						// logic that serializer overrides is applied.
						global::dorbevo.Modelling.ActivityDiagram.CommentBoxShapeSerializer instanceSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as global::dorbevo.Modelling.ActivityDiagram.CommentBoxShapeSerializer;
						instance = instanceSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return instance;
		}
		// Create the instance of CommentBoxShape.
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition) {
			// The element keeps the Id stored in the file, so monikers elsewhere in the document
			// that name this Id resolve to it.
			global::System.String idString = reader.GetAttribute("Id");
			global::System.Guid instanceId;
			try {
				// A missing or empty Id does not stop the load. A fresh Guid is used and a message
				// is logged, but any monikers in the file that pointed at the old Id will not
				// resolve to this element.
				if (string.IsNullOrEmpty(idString)) {
					instanceId = global::System.Guid.NewGuid();
					ActivitySerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, instanceId);
				}
				else {
					instanceId = new global::System.Guid(idString);
				}
				return new global::dorbevo.Modelling.ActivityDiagram.CommentBoxShape(partition, new global::Microsoft.VisualStudio.Modeling.PropertyAssignment(global::Microsoft.VisualStudio.Modeling.ElementFactory.IdPropertyAssignment, instanceId));
			}
			catch (global::System.ArgumentNullException) {
				ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(
						serializationContext,
						reader,
						"Id",
						typeof(global::System.Guid),
						idString);
			}
			catch (global::System.FormatException) {
				ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(
						serializationContext,
						reader,
						"Id",
						typeof(global::System.Guid),
						idString);
			}
			catch (global::System.OverflowException) {
				ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(
						serializationContext,
						reader,
						"Id",
						typeof(global::System.Guid),
						idString);
			}
			return null;
		}
		
		/// <summary>
		/// The table maps the XML tag of each concrete descendant's serializer to its domain class,
		/// and TryCreateInstance uses it when the tag is not this class's own.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory) {
			// Note - we could have precalculated this during directive parsing/serializer generation time,
			//		  but at the time that this serializer is constructed, not all types
			//		  are loaded/rehydrated, so there is no way to get the concrete types
			//		  and their XmlTags easily via the DomainData.
			//		  We could have optimized this to have this information per ISerializationContext,
			//		  but it is unlikely that a CommentBoxShape will be deserialized that
			//		  requires this information and that this data would get used.
			this.derivedClasses = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			// AllDescendants is taken from the domain model at load time, so the table includes
			// every subclass registered in the store's domain data.
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo currentDomainClass = domainDataDirectory.GetDomainClass(global::dorbevo.Modelling.ActivityDiagram.CommentBoxShape.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassInfos = currentDomainClass.AllDescendants;
			if (derivedClassInfos != null) {
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo in derivedClassInfos) {
					System.Type derivedImpl = derivedClassInfo.ImplementationClass;
					// Abstract classes are left out because they cannot be created. The moniker
					// table below keeps them, since a moniker names an element and never creates
					// one.
					if (!(derivedImpl.IsAbstract)) {
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
						if (derivedClassSerializer != null) {
							string derivedTagName = derivedClassSerializer.XmlTagName;
							// Serializers with no XML tag cannot match a tag in the file, so they
							// are not added. Two descendants with the same tag would make Add
							// throw.
							if (!string.IsNullOrEmpty(derivedTagName)) {
								this.derivedClasses.Add(derivedTagName, derivedClassInfo);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Attempts to create a moniker representation of this element. This is used when writing out an
		/// element that is referenced.
		/// </summary>
		/// <param name="serializationContext">An active context for the load operation.</param>
		/// <param name="reader">An open XmlReader positioned at the start tag of the element representing the instance of the moniker.</param>
		/// <param name="sourceRolePlayer">&lt;see cref="ModelElement&gt;"/&gt; to create moniker for.</param>
		///<param name="relDomainClassId">The <see cref="Guid"/> that uniquely identifies the relationship between an element serializing the moniker and the moniker itself.</param>
		/// <param name="partition">Partition for the created moniker.</param>
		/// <returns>A newly created <see cref="Moniker"/> element if the reader was positioned at a valid element serializing this type of moniker; otherwise null, indicating that element serialization data may be written at the current position.</returns>
		public override global::Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition) {
			if (serializationContext == null) {
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (reader == null) {
				throw new global::System.ArgumentNullException("reader");
			}
			if (sourceRolePlayer == null) {
				throw new global::System.ArgumentNullException("sourceRolePlayer");
			}
			if (partition == null) {
				throw new global::System.ArgumentNullException("partition");
			}
			global::Microsoft.VisualStudio.Modeling.Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element) {
				string tagName = reader.LocalName;
				if (string.Compare(tagName, this.MonikerTagName, global::System.StringComparison.CurrentCulture) == 0) {
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else {
					if (this.derivedClassMonikers == null) {
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					// As with element tags, a moniker tag that is not in the table gives a null
					// moniker, and the caller reads the node as something other than a reference
					// to a comment box.
					if (this.derivedClassMonikers.TryGetValue(tagName, out derivedClass) && derivedClass != null) {
						global::dorbevo.Modelling.ActivityDiagram.CommentBoxShapeSerializer instanceSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as global::dorbevo.Modelling.ActivityDiagram.CommentBoxShapeSerializer;
						moniker = instanceSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}
		// Create the single instance of the moniker.
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition) {
			// The Id attribute is unescaped before it is parsed, because WriteMoniker writes the
			// qualified name as an attribute value.
			string monikerString = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			// Without an Id there is nothing to resolve, so the error is logged and no moniker is
			// created.
			if (string.IsNullOrEmpty(monikerString)) {
				ActivitySerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			try {
				global::System.Guid monikerId = new global::System.Guid(monikerString);
				// The Guid is written back in "D" form, for example 8-4-4-4-12 lowercase hex
				// digits with hyphens, so a reference written with braces or in upper case gives
				// the same key as CalculateQualifiedName and matches the target element.
				monikerString = monikerId.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture);
				// The key ties the Id to both the relationship and the CommentBoxShape domain
				// class. The moniker is resolved after loading, when the element it names may have
				// been read later in the file.
				global::Microsoft.VisualStudio.Modeling.Moniker moniker = new global::Microsoft.VisualStudio.Modeling.Moniker(new global::Microsoft.VisualStudio.Modeling.MonikerKey(monikerString, relDomainClassId, global::dorbevo.Modelling.ActivityDiagram.CommentBoxShape.DomainClassId, partition.Store), partition.Store);
				moniker.Location = serializationContext.Location;
				// The file location and, when the reader tracks lines, the line and column are
				// recorded so that a reference that cannot be resolved can be reported at its
				// place in the file.
				if (reader is global::System.Xml.IXmlLineInfo lineInfo) {
					moniker.Line = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}
				return moniker;
			}
			catch (global::System.FormatException) {
				ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(
						serializationContext,
						reader,
						this.MonikerAttributeName,
						typeof(global::System.Guid),
						monikerString);
			}
			catch (global::System.OverflowException) {
				ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(
						serializationContext,
						reader,
						this.MonikerAttributeName,
						typeof(global::System.Guid),
						monikerString);
			}
			return null;
		}
		
		/// <summary>
		/// The table maps the moniker tag of every descendant's serializer, whether abstract or
		/// not, to its domain class, and TryCreateMonikerInstance uses it for references to derived
		/// boxes.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory) {
			// Note - we could have precalculated this during directive parsing/serializer generation time,
			//		  but at the time that this serializer is constructed, not all types
			//		  are loaded/rehydrated, so there is no way to get the concrete types
			//		  and their XmlTags easily via the DomainData.
			//		  We could have optimized this to have this information per ISerializationContext,
			//		  but it is unlikely that a CommentBoxShape will be deserialized that
			//		  requires this information and that this data would get used.
			this.derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo currentDomainClass = domainDataDirectory.GetDomainClass(global::dorbevo.Modelling.ActivityDiagram.CommentBoxShape.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassInfos = currentDomainClass.AllDescendants;
			if (derivedClassInfos != null) {
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo in derivedClassInfos) {
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (derivedClassSerializer != null) {
						string derivedTagName = derivedClassSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(derivedTagName)) {
							this.derivedClassMonikers.Add(derivedTagName, derivedClassInfo);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Writes the necessary data to serialize an instance of this type of element as a moniker.
		/// </summary>
		/// <param name="serializationContext">An active context for the load operation.</param>
		/// <param name="element">Element instance from which to write serialization data to the <paramref name="writer"/>.</param>
		/// <param name="writer">An open <see cref="XmlWriter" /> positioned to write traditional elements or moniker-style nested elements enclosing the moniker data.</param>
		/// <param name="sourceRolePlayer">The element that plays the role of the source linking to the moniker.</param>
		/// <param name="relSerializer">An XML serializer representing the relationship between the element serializing this moniker and the moniker itself.</param>
		/// <exception cref="ArgumentNullException">A <paramref name="serializationContext"/> value is <see langword="null"/>.-or-A <paramref name="element"/> value is <see langword="null"/>.-or-A <paramref name="writer"/> value is <see langword="null"/>.-or-A <paramref name="sourceRolePlayer"/> value is <see langword="null"/>.-or-A <paramref name="relSerializer"/> value is <see langword="null"/>.</exception>
		public override void WriteMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer) {
			if (serializationContext == null) {
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (element == null) {
				throw new global::System.ArgumentNullException("element");
			}
			if (writer == null) {
				throw new global::System.ArgumentNullException("writer");
			}
			if (sourceRolePlayer == null) {
				throw new global::System.ArgumentNullException("sourceRolePlayer");
			}
			if (relSerializer == null) {
				throw new global::System.ArgumentNullException("relSerializer");
			}
			
			// The value written here is the element's Id in "D" form. CreateMonikerInstance reads
			// the same attribute and turns it back into the same key.
			string qualifiedName = this.CalculateQualifiedName(serializationContext.Directory, element);
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, qualifiedName);
			writer.WriteEndElement();
		}
		/// <summary>
		/// Writes <paramref name="element"/> to <paramref name="writer"/> following the output format that
		/// can be read in by <see cref="Read"/>.
		///		  If <paramref name="rootElementSettings"/> is passed in, then the target namespace value must be
		///		  used as the xml namespace of the emitted tag.
		/// </summary>
		/// <param name="serializationContext">An active context for the save operation.</param>
		/// <param name="element">Element instance perform serialization on.</param>
		/// <param name="writer">An open XmlWriter in a position that accepts nested element data.</param>
		/// <param name="rootElementSettings">An initialized settings for serializing sub-documents, or <see langword="null"/> for other serializations.</param>
		public override void Write(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings) {
			if (serializationContext == null) {
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (element == null) {
				throw new global::System.ArgumentNullException("element");
			}
			if (writer == null) {
				throw new global::System.ArgumentNullException("writer");
			}
			// Only a root element written with settings carries the target namespace. Nested
			// shapes are written without one and take their parent's default namespace.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace)) {
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else {
				writer.WriteStartElement(this.XmlTagName);
			}
			if (rootElementSettings != null && rootElementSettings.Version != null) {
				// Version.ToString(4) always writes four parts, for example 1.0.0.0. The version
				// of a Version object must have all four parts set, or ToString(4) throws.
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}
			// The Id is written before the other attributes and always in "D" form, which the Guid
			// constructor in CreateInstance parses back on load.
			writer.WriteAttributeString("Id", element.Id.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture));
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Child elements are not written after a failure while writing attributes, but the end
			// tag is still written so the XML stays well formed.
			if (!serializationContext.Result.Failed) {
				this.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}
		
		/// <summary>
		/// Calculates the qualified name used for monikers of <see cref="CommentBoxShape"/> instances.
		/// <seealso cref="DomainXmlSerializer.CalculateQualifiedName"/>.
		/// </summary>
		/// <param name="directory">Dictionary of serializers used to carry out the serialization. Must be the same dictionary used to deserialize the element.</param>
		/// <param name="element">Object instance for which to calculate the qualified name.</param>
		/// <returns>The moniker qualified name of the element, which is its Id.</returns>
		public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element) {
			if (directory == null) {
				throw new global::System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
			global::dorbevo.Modelling.ActivityDiagram.CommentBoxShape instanceReference = element as global::dorbevo.Modelling.ActivityDiagram.CommentBoxShape;
			// This is the same text that CreateMonikerInstance rebuilds from a moniker, so a
			// written reference and its target always compare equal.
			return instanceReference.Id.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture);
		}
		/// <summary>
		/// Returns an empty moniker qualifier.
		/// <seealso cref="DomainXmlSerializer.GetMonikerQualifier"/>.
		/// </summary>
		/// <param name="directory">Dictionary of serializers to be used to carry out the serialization.</param>
		/// <param name="element">Object instance for which to retrieve the qualifier.</param>
		/// <returns>An empty string.</returns>
		public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element) {
			if (directory == null) {
				throw new global::System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
			// An empty qualifier adds nothing to the moniker, because the Id alone identifies a
			// comment box.
			return string.Empty;
		}
	}
}
