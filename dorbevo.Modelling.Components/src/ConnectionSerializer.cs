namespace dorbevo.Modelling.Components {
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using Microsoft.VisualStudio.Modeling.Design;
	using System.Xml;
	
	/// <summary>
	/// Serializer ConnectionSerializer for DomainRelationship Connection.
	/// </summary>
	public class ConnectionSerializer : DomainRelationshipXmlSerializer {
		
		/// <summary>
		/// Dictionary that has the classnames and DomainClassInfos.
		/// This dictionary is used in method TryCreateInstance
		/// for keeping a list of derived classes and automatically
		/// creating the correct instance without calling each serializer.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// Dictionary that has the xml monikertag and DomainClassInfos.
		/// This dictionary is used in method TryCreateMonikerInstance
		/// for keeping a list of derived classes and automatically
		/// creating the correct instance without calling each serializer.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// This serializer uses an xml tag name "connection".
		/// </summary>
		public ConnectionSerializer() {
		}
		
		/// <summary>Returns the xml tag to be used for this element.</summary>
		public override String XmlTagName {
			[DebuggerStepThrough]
			get { return "connection"; }
		}
		
		/// <summary>Returns the xml tag to be used for a moniker to this element.</summary>
		public override String MonikerTagName {
			[DebuggerStepThrough]
			get { return string.Empty; }
		}
		
		/// <summary>
		/// Returns the xml tag to be used for the moniker attribute within a root element
		/// for this element if not serialized by ref.
		/// </summary>
		public override String MonikerAttributeName {
			[DebuggerStepThrough]
			get { return string.Empty; }
		}

		#region Read methods

		/// <summary>
		/// Read this element from xml.
		/// </summary>
		/// <param name="serializationContext">contextual information that is valid for the
		/// duration of this serialization. Implementors must not cache this value.</param>
		/// <param name="element">instance of element being processed.</param>
		/// <param name="reader">
		/// XmlReader positioned at the root xml element. This reader should be
		/// wrapped with a SubTreeReader if the serializer will do advanced XML processing
		/// (positioning the reader at the end of the element is a typical example).
		/// </param>
		/// <seealso cref="Microsoft.VisualStudio.Modeling.SubTreeReader"/>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader) {
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (element == null) throw new ArgumentNullException("element");
			if (reader == null) throw new ArgumentNullException("reader");
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// Attributes are read first and a failure there stops all child reading.
			if (!serializationContext.Result.Failed) {
				if (!reader.IsEmptyElement) {
					// Position the reader on the first child element of the element passed in.
					SerializationUtilities.SkipToFirstChild(reader);
					// The target port reference must be the first child element; any other
					// children are read only after it, so moving this call after ReadElements
					// would treat the reference as unexpected.
					this.ReadTargetRolePlayer(serializationContext, element, reader);
					// Loops while the reader sits on an element; ReadElements reads nothing here,
					// so any remaining element is reported as unexpected and skipped, which keeps
					// the loop moving forward.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element) {
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed &&!reader.EOF && reader.NodeType == XmlNodeType.Element) {
							ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
					ComponentsDesignerSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Connection");
			}
			// Skip the end tag.
			SerializationUtilities.Skip(reader);
		}
		
		/// <summary>
		/// Read this relationship from xml.
		/// </summary>
		/// <param name="serializationContext">contextual information that is valid for the
		/// duration of this serialization. Implementors must not cache this value.</param>
		/// <param name="element">instance of element being processed.</param>
		/// <param name="reader">
		/// XmlReader positioned at the xml element where target monikers are being
		/// specified. This reader should be wrapped with a SubTreeReader if the serializer
		/// will do advanced XML processing (positioning the reader at the end of the
		/// element is a typical example).
		/// </param>
		/// <seealso cref="Microsoft.VisualStudio.Modeling.SubTreeReader"/>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader) {
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (element == null) throw new ArgumentNullException("element");
			if (reader == null) throw new ArgumentNullException("reader");
			Moniker target = null;
			DomainClassXmlSerializer rolePlayerSerializer  = serializationContext.Directory.GetSerializer(ComponentPort.DomainClassId);
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element) {
				// Element can be a moniker or an element (for serialize by value roles).
				target = rolePlayerSerializer.TryCreateMonikerInstance(
					serializationContext, reader, ((Microsoft.VisualStudio.Modeling.ModelElement)(((Connection)(element)).Source)), Connection.DomainClassId, element.Partition);
				if (target != null) {
					// We only intend to set the role if 'element' is an ElementLink.
					DomainRoleInfo.SetRolePlayerMoniker(element as ElementLink, Connection.TargetDomainRoleId, target);
					// Consumes the reference element so the reader rests on the next sibling for
					// ReadElements.
					SerializationUtilities.Skip(reader);
					// Only the first matching reference is taken; later children are left to the
					// caller's loop.
					break;
				}
				else {
					// Children before the reference that are not port monikers are reported and
					// skipped, and the search goes on with the next sibling.
					ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
				}
			}
			// Reports a dangling link when no reference was found, including when the loop stopped
			// early because of an earlier failure.
			if (target == null)
				ComponentsDesignerSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Connection");
		}

		/// <summary>
		/// Read xml element properties specified as xml attributes.
		/// </summary>
		/// <param name="serializationContext">contextual information that is valid for the
		/// duration of this serialization. Implementors must not cache this value.</param>
		/// <param name="element">instance of element being processed.</param>
		/// <param name="reader">
		/// XmlReader positioned at the root xml element.
		/// </param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader) {
			Connection instance = element as Connection;
			// Deserialize attribute SourceRoleName
			if (!serializationContext.Result.Failed) {
				String xmlAttrValue = reader.GetAttribute("sourceRoleName");
				if (xmlAttrValue != null) {
					String value;
					// Both role names are plain strings, so any unescaped text is accepted; a
					// missing attribute leaves the current value untouched.
					if (SerializationUtilities.TryGetValue<String>(SerializationUtilities.UnescapeXmlString(xmlAttrValue), out value))
						instance.SourceRoleName = value;
					else
						ComponentsDesignerSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "sourceRoleName", typeof(String), xmlAttrValue);
				}
			}
			// Deserialize attribute TargetRoleName
			if (!serializationContext.Result.Failed) {
				String xmlAttrValue = reader.GetAttribute("targetRoleName");
				if (xmlAttrValue != null) {
					String value;
					if (SerializationUtilities.TryGetValue<String>(SerializationUtilities.UnescapeXmlString(xmlAttrValue), out value))
						instance.TargetRoleName = value;
					else
						ComponentsDesignerSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "targetRoleName", typeof(String), xmlAttrValue);
				}
			}
		}

		/// <summary>
		/// Read elements specified as nested xml.
		/// </summary>
		/// <param name="serializationContext">contextual information that is valid for the
		/// duration of this serialization. Implementors must not cache this value.</param>
		/// <param name="element">instance of element being processed.</param>
		/// <param name="reader">
		/// XmlReader positioned at the first child xml element for the root element.
		/// </param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader) {
		}
		
		/// <summary>
		/// Attempt to create and deserialize an instance of this element from Xml.
		/// </summary>
		/// <param name="serializationContext">contextual information that is valid for the
		/// duration of this serialization. Implementors must not cache this value.</param>
		/// <param name="reader">
		/// XmlReader positioned at an xml element that could potentially be
		/// represent this element.
		/// </param>
		/// <param name="partition">
		/// Partition in which the new instance should be created.
		/// </param>
		/// <returns>
		/// Either an instance of this element if the reader was positioned at an xml
		/// element that matches this element, or null.
		/// </returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) {
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (reader == null) throw new ArgumentNullException("reader");
			if (partition == null) throw new ArgumentNullException("partition");
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Attempt to create an instance of a derived element.
		/// </summary>
		/// <param name="serializationContext">contextual information that is valid for the
		/// duration of this serialization. Implementors must not cache this value.</param>
		/// <param name="reader">
		/// XmlReader positioned at an xml element that could potentially represent this
		/// element. If this serializer knows how to serialize the element represented by
		/// the xml element the reader is positioned at, we should return it otherwise we
		/// should return null.
		/// </param>
		/// <param name="partition">
		/// Partition in which the new instance should be created.
		/// </param>
		/// <returns>
		/// Either an instance of this element if the reader was positioned at an xml
		/// element that matches this element, or null.
		/// </returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext,  XmlReader reader, Partition partition) {
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (reader == null) throw new ArgumentNullException("reader");
			if (partition == null) throw new ArgumentNullException("partition");
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}
		
		/// <summary>
		/// Helper method for creating an instance of this element or any derived classes.
		/// </summary>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly) {
			ModelElement newInstance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element) {
				String nodeName = reader.LocalName;
				// The tag match is culture-sensitive and case-sensitive, so "Connection" is not
				// read as this element; only the exact "connection" tag creates a plain
				// Connection, and derivedTypesOnly skips this branch so a derived serializer never
				// hands back the base type.
				if (!derivedTypesOnly && String.Compare(nodeName, this.XmlTagName, StringComparison.CurrentCulture) == 0) {
					newInstance = this.CreateInstance(serializationContext, reader, partition);
				}
				else {
					// Initialize the derived classes info dictionary.
					if (this.derivedClasses == null)
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					DomainClassInfo derivedClassInfo = null;
					// Check whether there is a class that has nodeName as xml tag.
					if (derivedClasses.TryGetValue(nodeName, out derivedClassInfo) && derivedClassInfo != null) {
						// The derived serializer is assumed to derive from this class; any other
						// type makes the cast yield null and the next call throw.
						ConnectionSerializer derivedSerializer  = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ConnectionSerializer;
						newInstance = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return newInstance;
		}

		/// <summary>
		/// Create an instance of the domain element.
		/// This method is common for both Read and TryCreateInstance methods.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) {
			// Both roles get placeholders because the ports are not known at creation; the target
			// is set from its moniker in ReadTargetRolePlayer.
			return new Connection(
				partition,
				new RoleAssignment[] {
					RoleAssignment.CreatePlaceholderRoleAssignment(Connection.SourceDomainRoleId),
					RoleAssignment.CreatePlaceholderRoleAssignment(Connection.TargetDomainRoleId) });
		}
		
		/// <summary>
		/// Method populates the dictionary instance that keeps a list of derived classes 
		/// to the serializer directory.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory) {
			// Tag lookup uses the same current-culture comparison as the direct tag match, so both
			// paths agree on which names are equal.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(Connection.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedDomainClasses = domainClassInfo.AllDescendants;
			if (derivedDomainClasses != null) {
				foreach(DomainClassInfo derivedDomainClassInfo in derivedDomainClasses) {
					// Check whether the class actually serializes itself.
					Type type = derivedDomainClassInfo.ImplementationClass;
					// Abstract classes cannot be instantiated, so they are left out of the
					// creation table; the moniker table keeps them because a moniker names an
					// existing element.
					if (type.IsAbstract == true)
						continue;
					DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedDomainClassInfo.Id);
					if (derivedSerializer != null) {
						string xmlTagName = derivedSerializer.XmlTagName;
						if (!String.IsNullOrEmpty(xmlTagName))
							this.derivedClasses.Add(xmlTagName, derivedDomainClassInfo);
					}
				}
			}
		}
		
		/// <summary>
		/// Attempt to create and deserialize an instance of the underlying model element
		/// from xml. This method will match both monikers and inline instances.
		/// </summary>
		/// <param name="serializationContext">contextual information that is valid for the
		/// duration of this serialization. Implementors must not cache this value.</param>
		/// <param name="reader">
		/// XmlReader positioned at an xml element that could potentially represent this
		/// element.
		/// </param>
		/// <param name="sourceRolePlayer">
		/// Source role player for the link.
		/// </param>
		/// <param name="relDomainClassId">
		/// Class identifier of the link.
		/// </param>
		/// <param name="partition">
		/// Partition in which the new instance should be created.
		/// </param>
		/// <returns>
		/// Either a moniker to an instance of this element if the reader was positioned at
		/// an xml element that matches this element, or null.
		/// </returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition) {
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (reader == null) throw new ArgumentNullException("reader");
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			if (partition == null) throw new ArgumentNullException("partition");
			Moniker newMonikerInstance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element) {
				String nodeName = reader.LocalName;
				// MonikerTagName is empty for this class, so this branch runs only when the
				// reader's local name is also empty; in practice every moniker lookup falls
				// through to the derived-class table.
				if(String.Compare(nodeName, this.MonikerTagName, StringComparison.CurrentCulture) == 0) {
					newMonikerInstance = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else {
					// Initialize the derived classes info dictionary.
					if (this.derivedClassMonikers == null)
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					DomainClassInfo derivedClassInfo = null;
					// Check whether there is a class that has nodeName as xml tag.
					if (derivedClassMonikers.TryGetValue(nodeName, out derivedClassInfo) && derivedClassInfo != null) {
						ConnectionSerializer derivedSerializer  = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ConnectionSerializer;
						newMonikerInstance = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition); 
					}
				}
			}
			return newMonikerInstance;
		}

		/// <summary>
		/// Create an instance of the domain moniker.
		/// This method is common for both Read and TryCreateInstance methods.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition) {
			// Links of this class are never referenced by moniker, so reaching this method means a
			// derived moniker tag resolved to a serializer that did not override it.
			throw new NotSupportedException();
		}
		
		/// <summary>
		/// Method populates the dictionary instance that keeps a list of derived classes 
		/// to the serializer directory.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory) {
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(Connection.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedDomainClasses = domainClassInfo.AllDescendants;
			if (derivedDomainClasses != null) {
				foreach(DomainClassInfo derivedDomainClassInfo in derivedDomainClasses) {
					DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedDomainClassInfo.Id);
					if (derivedSerializer != null) {
						string monikerTag = derivedSerializer.MonikerTagName;
						if (!String.IsNullOrEmpty(monikerTag))
							this.derivedClassMonikers.Add(monikerTag, derivedDomainClassInfo);
					}
				}
			}
		}

		#endregion
		
		#region Write methods

		/// <summary>
		/// Write a moniker to the underlying model element to xml.
		/// </summary>
		/// <param name="serializationContext">contextual information that is valid for the
		/// duration of this serialization. Implementors must not cache this value.</param>
		/// <param name="element">instance of element this moniker is being written
		/// out for.</param>
		/// <param name="writer">
		/// XmlWriter to write the moniker to.
		/// </param>
		/// <param name="sourceRolePlayer">
		/// role player that owns the collection in which this element appears
		/// in, or null if the target role is not serialized within a collection.
		/// </param>
		/// <param name="relSerializer">
		/// relationship serializer for the owning relationship of the role in which this
		/// element is being serialized.
		/// </param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer) {
			// Only reports an error and writes nothing, so a reference to a link is dropped from
			// the output.
			ComponentsDesignerSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "Connection");
		}

		/// <summary>
		/// Write this element to xml.
		/// </summary>
		/// <param name="serializationContext">contextual information that is valid for the
		/// duration of this serialization. Implementors must not cache this value.</param>
		/// <param name="element">instance of element to be persisted.</param>
		/// <param name="writer">XmlWriter to write the serialized element to.</param>
		/// <param name="rootElementSettings">
		/// Optional xml settings that need to be specified on the root element
		/// of the xml document being written.
		/// </param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings) {
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (element == null) throw new ArgumentNullException("element");
			if (writer == null) throw new ArgumentNullException("writer");
			if (rootElementSettings != null && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(this.XmlTagName);
			if (rootElementSettings != null && rootElementSettings.Version != null)
			writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			Connection instance = element as Connection;
			// Target and its serializer are assumed present; a link without a target would throw
			// here instead of reporting an error.
			ModelElement target = instance.Target;
			DomainClassXmlSerializer targetSerializer  = serializationContext.Directory.GetSerializer(target.GetDomainClass().Id);
			// The target port is written as a reference, never inline, with this serializer passed
			// so the moniker can be shaped by the relationship.
			targetSerializer.WriteMoniker(serializationContext, target, writer, instance.Source, this);
			// Nested elements are skipped after a failure, but the end tag is still written so the
			// document stays well formed.
			if (!serializationContext.Result.Failed)
				this.WriteElements(serializationContext, element, writer);
			writer.WriteEndElement();
		}
		
		/// <summary>
		/// Write xml element properties as attributes.
		/// </summary>
		/// <param name="serializationContext">contextual information that is valid for the
		/// duration of this serialization. Implementors must not cache this value.</param>
		/// <param name="element">instance of element to be persisted.</param>
		/// <param name="writer">XmlWriter to write the serialized element to.</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer) {
			Connection instance = element as Connection;
			// Serialize attribute SourceRoleName
			if (!serializationContext.Result.Failed) {
				String propValue = instance.SourceRoleName;
				if (!serializationContext.Result.Failed && propValue != null) {
					// An empty role name is written only when optional default values are
					// requested, so it reads back as the default; a null name is never written.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(propValue, string.Empty) != 0) {
						writer.WriteAttributeString("sourceRoleName", propValue);
					}
				}
			}
			
			// Serialize attribute TargetRoleName
			if (!serializationContext.Result.Failed) {
				String propValue = instance.TargetRoleName;
				if (!serializationContext.Result.Failed && propValue != null) {
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(propValue, string.Empty) != 0) {
						writer.WriteAttributeString("targetRoleName", propValue);
					}
				}
			}
		}
		
		/// <summary>
		/// Write elements as nested xml elements.
		/// </summary>
		/// <param name="serializationContext">contextual information that is valid for the
		/// duration of this serialization. Implementors must not cache this value.</param>
		/// <param name="element">instance of element to be persisted.</param>
		/// <param name="writer">XmlWriter to write the serialized element to.</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer) {
		}

		#endregion

		#region Naming and qualification

		/// <summary>
		/// Calculate the full name of an element based on the containment relationshipss
		/// it is in along with the role players. This is largely a /-delimited string of
		/// the format [domainRelationship@domainRole]name where domainRelationship is the
		/// name of the root containment relationship, domainRole is the role used in the
		/// relationship and name is the name of the role player.
		/// </summary>
		/// <param name="directory">serialization directory for this model</param>
		/// <param name="element">element for which the fully qualified name should be
		/// calculated.</param>
		/// <returns>String representing the fully qualified name of the model element.
		/// </returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element) {
			if (directory == null) throw new ArgumentNullException("directory");
			if (element == null) throw new ArgumentNullException("element");
			Connection instance = element as Connection;
			ModelElement rolePlayer = instance.Source;
			// A link without a source has no qualified name and yields an empty string; otherwise
			// the name comes from the source port's serializer.
			if (rolePlayer != null) {
				DomainClassXmlSerializer rolePlayerSerializer  = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				return rolePlayerSerializer.CalculateQualifiedName(directory, rolePlayer);
			}
			return string.Empty;
		}

		/// <summary>
		/// Get a string that's used to qualify any names for instances of this element in
		/// the xml being persisted.
		/// </summary>
		/// <param name="directory">serialization directory for this model</param>
		/// <param name="element">element for which we need to determine the qualifier.
		/// </param>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element) {
			if (directory == null) throw new ArgumentNullException("directory");
			if (element == null) throw new ArgumentNullException("element");
			Connection instance = element as Connection;
			ModelElement rolePlayer = instance.Source;
			// The qualifier is the source port's qualifier, so names of links line up with those
			// of the elements they start from.
			if (rolePlayer != null) {
				DomainClassXmlSerializer rolePlayerSerializer  = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				return rolePlayerSerializer.GetMonikerQualifier(directory, rolePlayer);
			}
			return string.Empty;
		}

		/// <summary>
		/// Create a moniker from the passed in string.
		/// </summary>
		/// <param name="serializationContext">contextual information that is valid for the
		/// duration of this serialization. Implementors must not cache this value.</param>
		/// <param name="sourceElement">element whose domain class can be used to qualify the
		/// moniker string</param>
		/// <param name="domainClassId">class id of the element moniker is being created
		/// for.</param>
		/// <param name="monikerString">String representing the moniker.</param>
		/// <param name="store">store in which the moniker should exist.</param>
		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store) {
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (sourceElement == null) throw new ArgumentNullException("sourceElement");
			// An empty moniker string is rejected along with null, because a key built from it
			// could not name any element.
			if (String.IsNullOrEmpty(monikerString)) throw new ArgumentNullException("monikerString");
			if (store == null) throw new ArgumentNullException("store");
			MonikerKey monikerKey = null;
			// A fully qualified string is used as the key unchanged; otherwise the source
			// element's qualifier is prefixed, so "b" with qualifier "a" becomes the key "a/b".
			if (SimpleMonikerResolver.IsFullyQualified(monikerString))
				monikerKey = new MonikerKey(monikerString, Connection.DomainClassId, domainClassId, store);
			else {
				DomainClassXmlSerializer sourceSerializer =	serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string monikerQualifier = sourceSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				monikerKey = new MonikerKey(string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}/{1}", monikerQualifier, monikerString), Connection.DomainClassId, domainClassId, store);
			}
			return new Moniker(monikerKey, store);
		}
		
		/// <summary>
		/// Create a string that can be represented as a moniker from the passed in model
		/// element.
		/// </summary>
		/// <param name="serializationContext">contextual information that is valid for the
		/// duration of this serialization. Implementors must not cache this value.</param>
		/// <param name="sourceElement">sourceElement for this serialization.</param>
		/// <param name="targetElement">element for which the moniker string should be
		/// constructed</param>
		/// <returns>string representing the model element that can be stored as moniker.
		/// </returns>
		public override string SerializeReference(SerializationContext serializationContext, ModelElement sourceElement, ModelElement targetElement) {
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (sourceElement == null) throw new ArgumentNullException("sourceElement");
			if (targetElement == null) throw new ArgumentNullException("targetElement");
			DomainClassXmlSerializer targetSerializer =	serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
			string serializedString = targetSerializer.CalculateQualifiedName(serializationContext.Directory, targetElement);
			string targetQualifier = targetSerializer.GetMonikerQualifier(serializationContext.Directory, targetElement);
			if (!string.IsNullOrEmpty(targetQualifier)) {
				DomainClassXmlSerializer sourceSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string sourceQualifier = sourceSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				if (string.Compare(targetQualifier, sourceQualifier, StringComparison.CurrentCulture) == 0) {
					// The qualified name is assumed to start with the qualifier followed by one
					// separator; for qualifier "a" and name "a/b" this yields "b". A name shorter
					// than the qualifier plus one character would make Substring throw.
					string partialName = serializedString.Substring(targetQualifier.Length + 1);
					// A shortened name that still looks fully qualified would be read back as an
					// absolute reference, so the full name is kept in that case.
					if (!SimpleMonikerResolver.IsFullyQualified(partialName))
						serializedString = partialName;
				}
			}
			return serializedString;
		}
		
		#endregion
		
		/// <summary>
		/// Specifies whether one should compare with serialized id value while
		/// loading the file or not. DomainRelationship may not have serialized ids, so
		/// it is better to have the comparison turned off for relationships.
		/// </summary>
		public override bool SerializesId {
			// Relationships are matched without comparing stored ids.
			get { return false; }
		}

		/// <summary>
		/// If rolenames are specified, we want DSL Library to serialize the relationship
		/// in full form, i.e., xml:relationship="RelName@RoleName=..@roleName=Moniker"
		/// </summary>
		public override bool UsesFullForm {
			// Full form keeps the role names in the relationship's serialized form.
			get { return true; }
		}
	}
	
}
