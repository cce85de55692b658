using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;
using System.Xml;
namespace dorbevo.Modelling.ClassDiagrams
{
	/// <summary>
	/// Serializer for Association links. An element carries its properties as attributes and its
	/// target class as a child moniker element. References to an Association are written as an
	/// AssociationMoniker whose Id attribute holds the link's Guid.
	/// </summary>
	public class AssociationSerializer : DomainRelationshipXmlSerializer
	{
		#region Constants
		#endregion
    #region Constructor, domain class info
		public AssociationSerializer()
		{
		}

		public override String XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return @"Association"; }
		}

		public override String MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return @"AssociationMoniker"; }
		}

		public override String MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return @"Id"; }
		}
		#endregion

		#region Methods
		#region Serialization.Read methods

		// Stores the set of derived classes that may legally exist in the model directly under this class
		// element.  The key in the dictionary is the tag name of the element derived element, and the
		// value is the DomainClassInfo of the class derived from the class being serialized.  The 
		// dictionary is initialized by the TryCreateInstance method whenever it encounters an element
		// that is not this class.
		private Dictionary<String, DomainClassInfo> derivedClasses;

		// Stores the set of derived classes that may legally exist in the model directly under this moniker
		// element.  The key in the dictionary is the tag name of the moniker element for the derived element,
		// and the value is the DomainClassInfo of the class derived from the class being serialized.  The 
		// dictionary is initialized by the TryCreateMonikerInstance method whenever it encounters a moniker
		// element that is not the moniker for this class.
		private Dictionary<String, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Reads the XML representation of the relationship and its properties. This method should also read all the child 
		/// elements of the relationship in the serialized representation, including the source and target role players, by
		/// delegating to the now element and moniker serializers appropriately.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Existing relationship instance on which the deserialized element data is to be loaded.</param>
		/// <param name="reader">XmlReader positioned at the start element for the relationship instance XML element.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException(@"serializationContext");
			}

			if (element == null)
			{
				throw new ArgumentNullException(@"element");
			}

			if (reader == null)
			{
				throw new ArgumentNullException(@"reader");
			}

			this.ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Once the context has failed, the children are not read, but the reader is still
			// moved past this element below.
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);

					// The target moniker must be read first. It is the first child element, and
					// ReadTargetRolePlayer leaves the reader on the next child, which is where the
					// loop below expects to start.
					this.ReadTargetRolePlayer(serializationContext, element, reader);

					// Each pass gives ReadElements a chance to consume child elements. The loop
					// runs only while the reader still sits on a start element and no error has
					// been recorded, so a failed context or the end of the stream stops reading at
					// once.
					while (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
					{
						this.ReadElements(serializationContext, element, reader);

						// if ReadElement did not read an element we will loop forever
						if (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
						{
							// ReadElements did not move off this element, so it is reported and
							// skipped. Without the skip, the loop condition would stay true and
							// the loop would never end.
							ClassDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// An empty Association element cannot carry the target moniker child, so the
					// link is reported as dangling rather than created with only one end.
					ClassDiagramsSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, @"Association");
				}
			}

			// Move past this element in the XmlReader.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Reads the Xml representation of the target role player of the relationship.  The method interogates
		/// the XML reader to discover the XML tagname of the target role player and delegates to the
		/// appropriate serializer to deserialize the target role player.
		///
		/// IMPORTANT NOTE: In addition to reading the target role player, this method also ensures that the
		/// reader is positioned so that the next value in the reader is the first child element of this
		/// relationship.  This may occur because the target could be serialized as the moniker, which
		/// is a child element of the relationship.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Relationship instance.</param>
		/// <param name="reader">XmlReader positioned at the start element of the relationship target (or its moniker).</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException(@"serializationContext");
			}

			if (element == null)
			{
				throw new ArgumentNullException(@"element");
			}

			if (reader == null)
			{
				throw new ArgumentNullException(@"reader");
			}

			Moniker targetMoniker = null;

			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(ModelClass.DomainClassId);

			// Elements that do not parse as a ModelClass moniker are reported and skipped one at a
			// time until a moniker is found. Only the first moniker that matches is used.
			while (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
			{
				// The target is resolved through the ModelClass serializer, not this one, because
				// the child element names the class the link points to. The Source of the link is
				// passed in as the source role player.
				targetMoniker = serializer.TryCreateMonikerInstance(serializationContext, reader, ((Association)element).Source, Association.DomainClassId, element.Partition);

				if (targetMoniker != null)
				{
					// Only a moniker is attached here. The real ModelClass is bound later, when
					// monikers are resolved, so the target class may appear later in the file than
					// this link.
					DomainRoleInfo.SetRolePlayerMoniker(element as ElementLink, Association.TargetDomainRoleId, targetMoniker);
					// Skip moves past the moniker element, so the caller's loop starts at the next
					// sibling.
					SerializationUtilities.Skip(reader);
					break;
				}
				else
				{
					ClassDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
				}
			}

			// This fires both when there were no children to try and when every child was skipped
			// as unexpected. In either case the link has no target.
			if (targetMoniker == null)
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, @"Association");
			}
		}

		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// The element is expected to be an Association. Each block below reads one optional
			// attribute.
			Association association = element as Association;
			if (!serializationContext.Result.Failed)
			{
				String stringValue = reader.GetAttribute(@"Sort");
				// An absent attribute leaves the property at its current value. A value that
				// cannot be parsed is reported and ignored, and the load still goes on.
				if (stringValue != null)
				{
					AssociationSort value;
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(stringValue), out value))
					{
						association.Sort = value;
					}
					else
					{
						ClassDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, @"Sort", typeof(AssociationSort), stringValue);
					}
				}
			}

			if (!serializationContext.Result.Failed)
			{
				String stringValue = reader.GetAttribute(@"SourceMultiplicity");
				if (stringValue != null)
				{
					Multiplicity value;
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(stringValue), out value))
					{
						association.SourceMultiplicity = value;
					}
					else
					{
						ClassDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, @"SourceMultiplicity", typeof(Multiplicity), stringValue);
					}
				}
			}

			if (!serializationContext.Result.Failed)
			{
				String stringValue = reader.GetAttribute(@"SourceRoleName");
				if (stringValue != null)
				{
					String value;
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(stringValue), out value))
					{
						association.SourceRoleName = value;
					}
					else
					{
						ClassDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, @"SourceRoleName", typeof(String), stringValue);
					}
				}
			}

			if (!serializationContext.Result.Failed)
			{
				String stringValue = reader.GetAttribute(@"TargetMultiplicity");
				if (stringValue != null)
				{
					Multiplicity value;
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(stringValue), out value))
					{
						association.TargetMultiplicity = value;
					}
					else
					{
						ClassDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, @"TargetMultiplicity", typeof(Multiplicity), stringValue);
					}
				}
			}

			if (!serializationContext.Result.Failed)
			{
				String stringValue = reader.GetAttribute(@"TargetRoleName");
				if (stringValue != null)
				{
					String value;
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(stringValue), out value))
					{
						association.TargetRoleName = value;
					}
					else
					{
						ClassDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, @"TargetRoleName", typeof(String), stringValue);
					}
				}
			}
		}

		/// <summary>
		/// Associations have no child elements beyond the target moniker. Any further child is
		/// reported as unexpected by Read.
		/// </summary>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			return;
		}

		/// <summary>
		/// Initialize the instance properties of this relationship using the Xml attributes reader.
		/// The deserialize method delegates to the appropriate element and moniker serializers to deserialize
		/// the source and target role players of the relationship.
		/// (This is the virtual version of "Single Step Creation Operation Strategy".)
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader positioned at the start element for this relationship XML element.</param>
		/// <param name="partition">Partition to use if element has to be created.</param>
		/// <returns>Constructed instance.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException(@"serializationContext");
			}

			if (reader == null)
			{
				throw new ArgumentNullException(@"reader");
			}

			if (partition == null)
			{
				throw new ArgumentNullException(@"partition");
			}

			return this.InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Initialize the instance properties of this relationship using the Xml attributes reader.
		/// The deserialize method delegates to the appropriate element and moniker serializers to deserialize
		/// the source and target role players of the relationship.
		/// (This is the virtual version of "Single Step Creation Operation Strategy".)
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader positioned at the start element for this relationship XML element.</param>
		/// <param name="partition">Partition to use if element has to be created.</param>
		/// <returns>Constructed instance.</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException(@"serializationContext");
			}

			if (reader == null)
			{
				throw new ArgumentNullException(@"reader");
			}

			if (partition == null)
			{
				throw new ArgumentNullException(@"partition");
			}

			return this.InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		/// <summary>
		/// Shared by TryCreateInstance and TryCreateDerivedInstance. It returns null when the
		/// context has failed, when the reader is not on a start element, or when the tag is
		/// unknown.
		/// </summary>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement element = null;

			if (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
			{
				String localName = reader.LocalName;

				// An exact match on this tag creates an Association. Anything else is looked up
				// among concrete derived classes. When derivedTypesOnly is true, the base tag is
				// treated as unknown, and the result is null unless a derived tag matches.
				if (!derivedTypesOnly && String.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built lazily on the first tag that is not this class's own. It
					// is then reused for the life of this serializer instance.
					if (this.derivedClasses == null)
					{
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo derivedClass = null;
					// Unknown tags leave element as null. The caller then decides whether the
					// element is unexpected.
					if (this.derivedClasses.TryGetValue(localName, out derivedClass))
					{
						if (derivedClass != null)
						{
							// The derived class's own serializer creates the instance, so its
							// CreateInstance override and role placeholders are used.
							AssociationSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as AssociationSerializer;
							element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
						}
					}
				}
			}

			return element;
		}

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			String id = reader.GetAttribute(@"Id");
			Guid guid;
			try
			{
				// A missing or empty Id does not fail the load. A fresh Guid is made, and a
				// message records which Id was assigned.
				if (string.IsNullOrEmpty(id))
				{
					guid = Guid.NewGuid();
					ClassDiagramsSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, guid);
				}
				else
				{
					guid = new Guid(id);
				}
				// Both roles get placeholder assignments because the role players are not known
				// yet. The target is filled in later from its moniker in ReadTargetRolePlayer.
				return new Association(partition, new RoleAssignment[] { RoleAssignment.CreatePlaceholderRoleAssignment(Association.SourceDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(Association.TargetDomainRoleId) }, new PropertyAssignment[] { new PropertyAssignment(ElementFactory.IdPropertyAssignment, guid) });
			}
			catch (ArgumentNullException)
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, @"Id", typeof(Guid), id);
			}
			catch (FormatException)
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, @"Id", typeof(Guid), id);
			}
			catch (OverflowException)
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, @"Id", typeof(Guid), id);
			}
			return null;
		}

		/// <summary>
		/// Maps the element tag of each concrete descendant class to its class info. The table is
		/// built once, on the first tag that does not belong to this class.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo myClass = domainDataDirectory.GetDomainClass(Association.DomainClassId);

			ReadOnlyCollection<DomainClassInfo> allDerivedClasses = myClass.AllDescendants;
			if (allDerivedClasses != null)
			{
				foreach (DomainClassInfo classRef in allDerivedClasses)
				{
					Type derivedClass = classRef.ImplementationClass;
					// Abstract classes cannot be instantiated, so they get no tag entry.
					if (derivedClass.IsAbstract)
					{
						continue;
					}
					DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(classRef.Id);
					if (derivedSerializer != null)
					{
						String tagName = derivedSerializer.XmlTagName;
						// Classes whose serializer has no tag name cannot appear as elements and
						// are left out. Two derived serializers with the same tag name would make
						// Add throw.
						if (!string.IsNullOrEmpty(tagName))
						{
							this.derivedClasses.Add(tagName, classRef);
						}
					}
				}
			}
		}
		#endregion
		#region Serialization.WriteMoniker methods

		/// <summary>
		/// Tries to read the serialized form of an element moniker for a relationship target and retrieve its resolved element
		/// instance. This method calls the CreateMonikerInstance method after verifying that the reader is positioned on
		/// the tag that corresponds to the serialized form of an element moniker for the target of this relationship class.
		/// The tag is not derived from DefaultTargetMonikerName property of this class since the actual moniker type used for
		/// serializing any particular instance can be any of its sub-types.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader positioned at the start element for the relationship target tag.</param>
		/// <param name="sourceRolePlayer">Source role player of the link whose target moniker is being retrieved.  
		/// Cannot be null</param>
		/// <param name="partition">Partition to use if element has to be created.</param>
		/// <returns>Retrieved moniker for the element.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException(@"serializationContext");
			}

			if (reader == null)
			{
				throw new ArgumentNullException(@"reader");
			}

			if (sourceRolePlayer == null)
			{
				throw new ArgumentNullException(@"sourceRolePlayer");
			}

			if (partition == null)
			{
				throw new ArgumentNullException(@"partition");
			}

			Moniker moniker = null;

			if (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
			{
				String localName = reader.LocalName;

				// The moniker tag of this class and the moniker tags of all its descendants are
				// accepted. Unlike the element table, the moniker table keeps abstract classes
				// too.
				if (String.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (this.derivedClassMonikers == null)
					{
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo derivedClass = null;
					if (this.derivedClassMonikers.TryGetValue(localName, out derivedClass))
					{
						if (derivedClass != null)
						{
							AssociationSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as AssociationSerializer;
							moniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
						}
					}
				}
			}

			return moniker;
		}

		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// The Id attribute holds the Guid of the referenced link. An absent or empty value is
			// reported as a missing moniker, and null is returned.
			String monikerString = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			if (string.IsNullOrEmpty(monikerString))
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}

			try
			{
				// Get the GUID from the moniker attribute and format as a lower-cased string with dashes.
				System.Guid guid = new System.Guid(monikerString);
				// The Guid is reparsed and rewritten in "D" form, so every spelling the Guid
				// constructor accepts maps to the same key. For example, "{0A1B...}" becomes
				// "0a1b..." with dashes and no braces, matching what CalculateQualifiedName
				// writes.
				monikerString = guid.ToString("D", System.Globalization.CultureInfo.CurrentCulture);

				// Create the model element moniker.
				Moniker moniker = new Moniker(new MonikerKey(monikerString, relDomainClassId, Association.DomainClassId, partition.Store), partition.Store);
				// Location, line and column are kept on the moniker so that a reference that
				// cannot be resolved can be reported at its place in the file.
				moniker.Location = serializationContext.Location;

				IXmlLineInfo lineInfo = reader as IXmlLineInfo;
				if (lineInfo != null)
				{
					moniker.Line = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}

				return moniker;
			}
			catch (FormatException)
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(System.Guid), monikerString);
				return null;
			}
			catch (OverflowException)
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(System.Guid), monikerString);
				return null;
			}
		}

		/// <summary>
		/// Maps the moniker tag of each descendant class to its class info. The table is built
		/// once, on the first moniker tag that does not belong to this class.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo myClass = domainDataDirectory.GetDomainClass(Association.DomainClassId);

			ReadOnlyCollection<DomainClassInfo> allDerivedClasses = myClass.AllDescendants;
			if (allDerivedClasses != null)
			{
				foreach (DomainClassInfo classRef in allDerivedClasses)
				{
					DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(classRef.Id);
					if (derivedSerializer != null)
					{
						String tagName = derivedSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tagName))
						{
							// Add throws if two descendants share a moniker tag name.
							this.derivedClassMonikers.Add(tagName, classRef);
						}
					}
				}
			}
		}
		
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException(@"serializationContext");
			}

			if (element == null)
			{
				throw new ArgumentNullException(@"element");
			}

			if (writer == null)
			{
				throw new ArgumentNullException(@"writer");
			}

			if (sourceRolePlayer == null)
			{
				throw new ArgumentNullException(@"sourceRolePlayer");
			}

			if (relSerializer == null)
			{
				throw new ArgumentNullException(@"relSerializer");
			}

			// The moniker carries only the link's own Guid. GetMonikerQualifier returns an empty
			// string, so no parent part is added.
			String monikerString = CalculateQualifiedName(serializationContext.Directory, element);

			writer.WriteStartElement(MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, monikerString);

			writer.WriteEndElement();
		}

		#endregion
		#region Serialization.Write methods

		/// <summary>
		/// Writes the XML representation of the relationship and its properties. This method should also write all the child 
		/// elements of the relationship in the serialized representation, including the source and target role players, by
		/// delegating to the now element and moniker serializers appropriately.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Instance of the element being serialized.</param>
		/// <param name="writer">XmlWriter to write the serialized output.</param>
		/// <param name="rootElementSettings">Settings that control how the root element is serialized.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException(@"serializationContext");
			}

			if (element == null)
			{
				throw new ArgumentNullException(@"element");
			}

			if (writer == null)
			{
				throw new ArgumentNullException(@"writer");
			}

			if (rootElementSettings != null && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(XmlTagName);
			}

			// dslVersion is written only when settings supply a version. ToString(4) always writes
			// four parts, for example 1.0.0.0.
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString(@"dslVersion", rootElementSettings.Version.ToString(4));
			}

			// Write the Id attribute for the instance.
			writer.WriteAttributeString(@"Id", element.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture));

			this.WritePropertiesAsAttributes(serializationContext, element, writer);

			// The target moniker is written by the serializer of the target's actual class, so a
			// class derived from ModelClass writes its own moniker tag.
			Association relInstance = element as Association;
			ModelElement targetRolePlayer = relInstance.Target;
			DomainClassXmlSerializer monikerSerializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
			monikerSerializer.WriteMoniker(serializationContext, targetRolePlayer, writer, relInstance.Source, this);

			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}

		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			Association association = element as Association;
			// Every property checks the failed state first. After the first failure, no further
			// attributes are written.
			if (!serializationContext.Result.Failed)
			{
				AssociationSort value = association.Sort;
				String stringValue = SerializationUtilities.GetString<AssociationSort>(serializationContext, value);
				if (!serializationContext.Result.Failed)
				{
					// Bidirectional is the default and is omitted unless the context asks for
					// defaults. When the attribute is absent, the reader leaves Sort at its
					// default, so the round trip keeps the value.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || String.CompareOrdinal(stringValue, @"Bidirectional") != 0)
					{
						writer.WriteAttributeString(@"Sort", stringValue);
					}
				}
			}

			if (!serializationContext.Result.Failed)
			{
				Multiplicity value = association.SourceMultiplicity;
				String stringValue = SerializationUtilities.GetString<Multiplicity>(serializationContext, value);
				if (!serializationContext.Result.Failed)
				{
					// ZeroMany is the default multiplicity at either end. It is written only when
					// it differs or when defaults are requested.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || String.CompareOrdinal(stringValue, @"ZeroMany") != 0)
					{
						writer.WriteAttributeString(@"SourceMultiplicity", stringValue);
					}
				}
			}

			if (!serializationContext.Result.Failed)
			{
				String value = association.SourceRoleName;
				// A null role name writes no attribute even when defaults are requested. An empty
				// name is written only when defaults are requested.
				if (!serializationContext.Result.Failed && value != null)
				{
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || String.CompareOrdinal(value, String.Empty) != 0)
					{
						writer.WriteAttributeString(@"SourceRoleName", value);
					}
				}
			}

			if (!serializationContext.Result.Failed)
			{
				Multiplicity value = association.TargetMultiplicity;
				String stringValue = SerializationUtilities.GetString<Multiplicity>(serializationContext, value);
				if (!serializationContext.Result.Failed)
				{
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || String.CompareOrdinal(stringValue, @"ZeroMany") != 0)
					{
						writer.WriteAttributeString(@"TargetMultiplicity", stringValue);
					}
				}
			}

			if (!serializationContext.Result.Failed)
			{
				String value = association.TargetRoleName;
				if (!serializationContext.Result.Failed && value != null)
				{
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || String.CompareOrdinal(value, String.Empty) != 0)
					{
						writer.WriteAttributeString(@"TargetRoleName", value);
					}
				}
			}
		}

		/// <summary>
		/// Associations write no child elements after the target moniker.
		/// </summary>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			return;
		}
		#endregion

		#region Related methods for monikers
		/// <summary>
		/// Calculate the fully qualified name of the element to use within a moniker.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory to use for qualifying element.</param>
		/// <param name="element">Instance of the element to qualify.</param> 
		/// <returns>Fully qualified name of element.</returns> 
		public override String CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException(@"directory");
			}

			if (element == null)
			{
				throw new ArgumentNullException(@"element");
			}

			Association instance = element as Association;
			// Lower-case "D" form, for example xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx. This is the
			// same form the reader normalizes to.
			return instance.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Returns the portion of the moniker for an element which is contributed by its parent relationship instance (i.e. the
		/// source role player) so that a moniker for the child alone can be constructed.  Although the default implementation of
		/// this method works sufficiently for most classes defined in this package, if classes outside of this package
		/// wish to serialize elements of this class, they may have to override this method with an application-specific
		/// implementation.
		///
		/// The qualifier that is calculated here must uniquely identify the model element to the rest of this class's serialization
		/// logic in a way so that a placeholder element can be properly constructed and provided when the element is resolved.  The
		/// placeholder should be constructed with as much information as possible so as to minimize the number of stub elements
		/// that need to be created while resolving references found in the Xml where the model element has yet to be serialized.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory.</param>
		/// <param name="element">Element for which qualifier is to be returned.</param>
		/// <returns>Qualifier string.</returns>
		public override String GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException(@"directory");
			}

			if (element == null)
			{
				throw new ArgumentNullException(@"element");
			}

			// Associations are identified by their Guid alone, so they add no parent part to a
			// moniker.
			return String.Empty;
		}
		#endregion

		#region Related methods for references
		/// <summary>
		/// Converts the string in the serialized file that represents a reference to a model element in the same model or some other model
		/// into a unique moniker for that model element.  For example, this method could convert a file path to a moniker or it could
		/// prepend the reference namespace prefix text to the monikerString producing a unique string that can used for resolution.  If the 
		/// correct moniker cannot be determined, then a best guess should be made.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="sourceElement">The ModelElement that is being serialized with <paramref name="monikerString"/>.</param>
		/// <param name="domainClassId">DomainClass ID of the element whose moniker is being created.</param>
		/// <param name="monikerString">String containing the reference being made by <paramref name="sourceElement"/>.</param>
		/// <param name="store">Store containing the partitions that must be searched.</param>
		/// <returns>Moniker for the model element to which the <paramref name="monikerString"/> was referring.</returns>
		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException(@"serializationContext");
			}

			if (sourceElement == null)
			{
				throw new ArgumentNullException(@"sourceElement");
			}

			// An empty moniker string is rejected in the same way as null.
			if (string.IsNullOrEmpty(monikerString))
			{
				throw new ArgumentNullException(@"monikerString");
			}

			if (store == null)
			{
				throw new ArgumentNullException(@"store");
			}

			MonikerKey monikerKey = null;

			// A fully qualified moniker is used as it is. Otherwise it is prefixed with the
			// qualifier of the element that makes the reference, for example "q/abc" for the
			// qualifier "q" and the string "abc".
			if (SimpleMonikerResolver.IsFullyQualified(monikerString))
			{
				monikerKey = new MonikerKey(monikerString, Association.DomainClassId, domainClassId, store);
			}
			else
			{
				// The moniker is not fully qualified, so we obtain the qualifier from the monikerizing serializer.
				DomainClassXmlSerializer sourceSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);

				String qualifier = sourceSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				monikerKey = new MonikerKey(string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}/{1}", qualifier, monikerString), Association.DomainClassId, domainClassId, store);
			}

			return new Moniker(monikerKey, store);
		}

		/// <summary>
		/// Serializes the model element reference, and returns a string that represents it in the serialized file.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="sourceElement">The other ModelElement that will contain the serialized form we are constructing.</param>
		/// <param name="targetElement">The ModelElement whose reference is to be serialized in the form of a string.</param>
		/// <returns>String that represents the serialized form of the reference.</returns>
		public override String SerializeReference(SerializationContext serializationContext, ModelElement sourceElement, ModelElement targetElement)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException(@"serializationContext");
			}

			if (sourceElement == null)
			{
				throw new ArgumentNullException(@"sourceElement");
			}

			if (targetElement == null)
			{
				throw new ArgumentNullException(@"targetElement");
			}

			DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
			String qualifiedName = targetSerializer.CalculateQualifiedName(serializationContext.Directory, targetElement);
			String qualifier = targetSerializer.GetMonikerQualifier(serializationContext.Directory, targetElement);

			// If the qualifier is not blank, then it must be stripped off of the string if it is the same as the monikerizer's.
			if (!string.IsNullOrEmpty(qualifier))
			{
				DomainClassXmlSerializer monikerizingSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				String monikerizingQualifier = monikerizingSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				if (String.Compare(qualifier, monikerizingQualifier, StringComparison.CurrentCulture) == 0)
				{
					// Strip the qualifier off.
					String unqualifiedString = qualifiedName.Substring(qualifier.Length + 1);
					// Removing the qualifier assumes qualifiedName starts with the qualifier and a
					// single separator character, as in "q/abc".
					if (!SimpleMonikerResolver.IsFullyQualified(unqualifiedString))
					{
						qualifiedName = unqualifiedString;
					}
				}
			}

			return qualifiedName;
		}

		/// <summary>
		/// Returns true if this serializer wants to serialize the Id instance property.  This is typically
		/// used in implementations that use a stand-alone moniker look-up table.
		/// </summary>
		public override bool SerializesId
		{
			get
			{
				// Uses the id for the local moniker.
				return true;
			}
		}

		/// <summary>
		/// Returns true if the fully qualified name of ModelElements serialized using this serializer are
		/// guaranteed to be unique across models as well as within a model. 
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{
				// True because the name is the link's Guid, which is unique within a model and
				// across models.
				return true;
			}
		}
		#endregion

		#endregion
	}
}
