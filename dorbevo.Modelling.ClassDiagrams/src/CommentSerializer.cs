/*
 * Reads and writes `Comment` model elements as XML through the DSL serialization framework, and
 * reads and writes the short-form references ("monikers") that point at them. Reading enters at
 * `Read`, which takes the `Text` attribute and then the optional `Subjects` child. Each entry in
 * `Subjects` becomes a `CommentsReferenceTypes` link, built either from a short moniker or from a
 * full relationship element. `TryCreateInstance` and `TryCreateMonikerInstance` match the reader's
 * current tag against this class's tags, or against lazily cached tables of descendant tags, and
 * hand off to the matching descendant's serializer. Writing mirrors this with an `Id`, an optional
 * `dslVersion`, `Text` and one entry per link. Every step checks the shared
 * `serializationContext.Result.Failed` flag, so work stops after the first recorded failure.
 */
namespace dorbevo.Modelling.ClassDiagrams
{
	#region Directives

	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics;
	using System.Globalization;
	using System.IO;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;

	#endregion

	/// <summary>
	/// Comment serializer class.
	/// </summary>
	public class CommentSerializer : DomainClassXmlSerializer
	{
		#region Constructor, State

		/// <summary>
		/// Lookup table of derived class xml tag names.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// Lookup table of derived class moniker tag names.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Initializes a new instance of the <see cref="CommentSerializer"/> class.
		/// </summary>
		public CommentSerializer()
		{
		}

		#endregion // Constructor, State

		#region DomainClassXmlSerializer Implementation

		/// <summary>
		/// Xml tag name.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				// Element name matched by `TryCreateInstance` and emitted by `Write`. Descendant
				// serializers report their own tag, which `ConstructDerivedClassesLookupTable`
				// maps back to their domain class.
				return "Comment";
			}
		}

		/// <summary>
		/// Moniker tag name.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				// Tag of the short reference form, compared in `TryCreateMonikerInstance` and
				// emitted by `WriteMoniker`.
				return "CommentMoniker";
			}
		}

		/// <summary>
		/// Moniker attribute name.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				// Attribute that carries the target's Guid inside a moniker element, so a
				// reference reads as `<CommentMoniker Id="…"/>`.
				return "Id";
			}
		}

		/// <summary>
		/// Read.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element.</param>
		/// <param name="reader">Reader.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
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

			// Attributes are read first, while the reader still sits on the start tag, because
			// `GetAttribute` reads the node the reader is positioned on.
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// A self-closing `<Comment Text="x"/>` has no children, so the child loop and the move
			// to a first child are skipped for it.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				// `ReadElements` consumes a recognised `Subjects` child and leaves any other
				// element in place. Such an element is reported as unexpected and skipped, so each
				// pass moves the reader forward.
				while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
				{
					ReadElements(serializationContext, element, reader);
					if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
					{
						ClassDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}

			// Moves past the `Comment` element itself, whether it was empty or had children,
			// leaving the caller's reader on what follows.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Read properties from attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element.</param>
		/// <param name="reader">Reader.</param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Comment customElement = element as Comment;
			if (!serializationContext.Result.Failed)
			{
				string attributeValue;
				// An absent `Text` attribute leaves the property untouched. A present one is
				// unescaped and converted, and if conversion fails, a message with the raw value
				// is recorded and `Text` keeps its old value.
				attributeValue = reader.GetAttribute("Text");
				if (attributeValue != null)
				{
					string value;
					if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(attributeValue), out value))
					{
						customElement.Text = value;
					}
					else
					{
						ClassDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "Text", typeof(string), attributeValue);
					}
				}
			}
		}

		/// <summary>
		/// Read elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element.</param>
		/// <param name="reader">Reader.</param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Overridable hook. This class only delegates to the static child reader, passing the
			// element as a `Comment`.
			Comment customElement = element as Comment;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				ReadChildElements(serializationContext, customElement, reader);
			}
		}

		/// <summary>
		/// Read child elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element.</param>
		/// <param name="reader">Reader.</param>
		private static void ReadChildElements(SerializationContext serializationContext, Comment element, XmlReader reader)
		{
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				// Only `Subjects` is recognised here. Any other element is left unread so that the
				// loop in `Read` reports and skips it.
				if (string.Compare(reader.LocalName, "Subjects", StringComparison.CurrentCulture) == 0)
				{
					// An empty `<Subjects/>` holds no links, so it is only stepped over.
					if (reader.IsEmptyElement)
					{
						SerializationUtilities.Skip(reader);
						return;
					}

					// Steps into the first link entry, reads entries until the reader leaves
					// element nodes, then skips past the closing `Subjects` tag.
					SerializationUtilities.SkipToFirstChild(reader);
					ReadCommentsReferenceTypesInstances(serializationContext, element, reader);
					SerializationUtilities.Skip(reader);
				}
			}
		}

		/// <summary>
		/// Read CommentsReferenceTypes instances.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element.</param>
		/// <param name="reader">Reader.</param>
		private static void ReadCommentsReferenceTypesInstances(SerializationContext serializationContext, Comment element, XmlReader reader)
		{
			// Each entry is tried first as a short-form moniker through the serializer for
			// `ModelType`. In that case the link's `Subject` role is given the moniker rather than
			// a loaded element, and the `Comment` role is given this element.
			while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(ModelType.DomainClassId);
				Moniker monikerOfTarget = serializer.TryCreateMonikerInstance(serializationContext, reader, element, CommentsReferenceTypes.DomainClassId, element.Partition);
				if (monikerOfTarget != null)
				{
					new CommentsReferenceTypes(
						element.Partition,
						new RoleAssignment(CommentsReferenceTypes.CommentDomainRoleId, element),
						new RoleAssignment(CommentsReferenceTypes.SubjectDomainRoleId, monikerOfTarget));
					SerializationUtilities.Skip(reader);
				}
				else
				{
					// Not a recognised moniker, so the entry is tried as a full relationship
					// element through the `CommentsReferenceTypes` serializer.
					Type roleInstanceType = typeof(CommentsReferenceTypes);
					DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(CommentsReferenceTypes.DomainClassId) as DomainRelationshipXmlSerializer;
					CommentsReferenceTypes roleInstance = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as CommentsReferenceTypes;
					if (roleInstance != null)
					{
						// A full element whose type is exactly `CommentsReferenceTypes`, not a
						// subclass, is written in short form by `WriteChildElements`, so reading
						// it in full form records a message. It is still read.
						if (roleInstance.GetType() == roleInstanceType)
						{
							ClassDiagramsSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(CommentsReferenceTypes));
						}

						// The `Comment` role is bound to this element before the rest is read,
						// using the serializer of the instance's actual domain class, which may be
						// a subclass.
						DomainRoleInfo.SetRolePlayer(roleInstance, CommentsReferenceTypes.CommentDomainRoleId, element);
						DomainClassXmlSerializer rolePlayerSerializer = serializationContext.Directory.GetSerializer(roleInstance.GetDomainClass().Id);
						rolePlayerSerializer.Read(serializationContext, roleInstance, reader);
					}
					else
					{
						// Neither form matched, so the entry is skipped to keep the loop moving.
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		/// <summary>
		/// Try create instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Reader.</param>
		/// <param name="partition">Partition.</param>
		/// <returns>Model element.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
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

			ModelElement instance = null;
			// Returns null when the context has already failed, when the reader is not on an
			// element, or when the tag matches neither this class nor any descendant.
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string localName = reader.LocalName;
				if (string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					instance = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The descendant table is built on the first tag that does not match and is
					// cached in the field for later calls on this serializer instance.
					if (this.derivedClasses == null)
					{
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo implClassInfo = null;
					// A descendant's tag hands creation to that descendant's serializer, so the
					// concrete subclass's `CreateInstance` builds the element.
					if (this.derivedClasses.TryGetValue(localName, out implClassInfo) && (implClassInfo != null))
					{
						CommentSerializer derivedSerializer = serializationContext.Directory.GetSerializer(implClassInfo.Id) as CommentSerializer;
						instance = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return instance;
		}

		/// <summary>
		/// Create instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Reader.</param>
		/// <param name="partition">Partition.</param>
		/// <returns>A custom element.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			ModelElement instance = null;
			Guid elementId;
			// A missing or empty `Id` gets a fresh Guid and a `MissingId` message. A malformed one
			// is reported with its raw value, and null is returned.
			string attribValue = reader.GetAttribute("Id");
			try
			{
				if (string.IsNullOrEmpty(attribValue))
				{
					elementId = Guid.NewGuid();
					ClassDiagramsSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, elementId);
				}
				else
				{
					elementId = new Guid(attribValue);
				}

				// The Guid is assigned at construction, so the element keeps the identity written
				// in the file, which is the same value `CalculateQualifiedName` emits in monikers.
				instance = new Comment(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, elementId));
			}
			catch (ArgumentNullException)
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), attribValue);
			}
			catch (FormatException)
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), attribValue);
			}
			catch (OverflowException)
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), attribValue);
			}

			return instance;
		}

		/// <summary>
		/// Construct derived classes lookup table.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Holds only non-abstract descendants that have a serializer with a non-empty tag.
			// `Dictionary.Add` throws `ArgumentException` if two of them report the same tag.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(Comment.DomainClassId);
			// `AllDescendants` covers indirect subclasses as well as direct ones.
			ReadOnlyCollection<DomainClassInfo> derivedClassInfos = classInfo.AllDescendants;
			if (derivedClassInfos != null)
			{
				foreach (DomainClassInfo derivedClassInfo in derivedClassInfos)
				{
					Type classType = derivedClassInfo.ImplementationClass;
					if (!classType.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
						if (serializer != null)
						{
							string tag = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(tag))
							{
								this.derivedClasses.Add(tag, derivedClassInfo);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Try Create Moniker Instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Reader.</param>
		/// <param name="sourceRolePlayer">Source RolePlayer.</param>
		/// <param name="relDomainClassId">Rel Domain Class Id.</param>
		/// <param name="partition">Partition.</param>
		/// <returns>Model element.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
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

			Moniker monikerOfTarget = null;
			// Returns null on a failed context, on a non-element node, or on a tag that is neither
			// this class's moniker tag nor a descendant's.
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string localName = reader.LocalName;

				if (string.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					// exact match for short relationship form moniker
					monikerOfTarget = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// check if a derived short relationship form moniker
					if (this.derivedClassMonikers == null)
					{
						// Built lazily and cached like the class table, except that abstract
						// descendants are not filtered out here.
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo implClassInfo = null;
					if (this.derivedClassMonikers.TryGetValue(localName, out implClassInfo) && (implClassInfo != null))
					{
						// A descendant's moniker tag hands creation to that descendant's
						// serializer.
						CommentSerializer derivedSerializer = serializationContext.Directory.GetSerializer(implClassInfo.Id) as CommentSerializer;
						monikerOfTarget = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return monikerOfTarget;
		}

		/// <summary>
		/// Create Moniker Instance
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Reader</param>
		/// <param name="sourceRolePlayer">Source rolePlayer</param>
		/// <param name="relDomainClassId">Relationship Domain Class Id</param>
		/// <param name="partition">Partition</param>
		/// <returns>Moniker of target</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// The value is unescaped before checking. A null or empty result records
			// `MissingMoniker` and returns null.
			string value = reader.GetAttribute(this.MonikerAttributeName);
			value = SerializationUtilities.UnescapeXmlString(value);
			if (string.IsNullOrEmpty(value))
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}

			try
			{
				// The value is parsed and re-formatted as a lowercase hyphenated "D" Guid, so
				// braced or unhyphenated spellings of the same Guid give the same key that
				// `CalculateQualifiedName` writes.
				Guid guidValue = new Guid(value);
				value = guidValue.ToString("D", CultureInfo.CurrentCulture);

				// The key combines the normalised Guid, the relationship class, `Comment`'s domain
				// class and the store, all under the partition's store.
				Moniker moniker =
					new Moniker(new MonikerKey(value, relDomainClassId, Comment.DomainClassId, partition.Store), partition.Store);
				
				// Records where the moniker came from. Line and column are set only when the
				// reader exposes `IXmlLineInfo`.
				moniker.Location = serializationContext.Location;
				IXmlLineInfo info = reader as IXmlLineInfo;
				if (info != null)
				{
					moniker.Line = info.LineNumber;
					moniker.Column = info.LinePosition;
				}

				return moniker;
			}
			catch (FormatException)
			{
				// Parse failures record an invalid-value message with the unescaped text and yield
				// no moniker.
				ClassDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), value);
				return null;
			}
			catch (OverflowException)
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), value);
				return null;
			}
		}

		/// <summary>
		/// Construct derived class monikers lookup table.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Unlike the class table, every descendant with a serializer and a non-empty moniker
			// tag is added. A duplicate tag makes `Add` throw.
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(Comment.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> derivedClassInfos = classInfo.AllDescendants;
			if (derivedClassInfos != null)
			{
				foreach (DomainClassInfo derivedClassInfo in derivedClassInfos)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (serializer != null)
					{
						string tag = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tag))
						{
							this.derivedClassMonikers.Add(tag, derivedClassInfo);
						}
					}
				}
			}
		}

		/// <summary>
		/// Write moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element.</param>
		/// <param name="writer">Writer.</param>
		/// <param name="sourceRolePlayer">Source role player.</param>
		/// <param name="relSerializer">Rel serializer.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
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

			// Emits `<CommentMoniker Id="…"/>` using the "D" Guid form. `sourceRolePlayer` and
			// `relSerializer` are only null-checked here.
			string value = this.CalculateQualifiedName(serializationContext.Directory, element);
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, value);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Write.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element.</param>
		/// <param name="writer">Writer.</param>
		/// <param name="rootElementSettings">Root element settings.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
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

			// The element name carries the schema namespace only when the settings give a
			// non-empty one.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}

			if ((rootElementSettings != null) && (rootElementSettings.Version != null))
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}

			// write out the Id attribute
			writer.WriteAttributeString("Id", element.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture));

			// All attributes are written before any child elements, because an `XmlWriter` cannot
			// add attributes once child content has started.
			WritePropertiesAsAttributes(serializationContext, element, writer);

			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}

		/// <summary>
		/// Write properties as attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element.</param>
		/// <param name="writer">Writer.</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			Comment customElement = element as Comment;
			if (!serializationContext.Result.Failed)
			{
			{
				// A null `Text` writes no attribute. An empty string is written only when optional
				// default values are requested, and on reading, an absent attribute leaves `Text`
				// unchanged.
				string text = customElement.Text;
				if ((!serializationContext.Result.Failed) && (text != null))
				{
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || (string.CompareOrdinal(text, string.Empty) != 0))
					{
						writer.WriteAttributeString("Text", text);
					}
				}
			}
			}
		}

		/// <summary>
		/// Write elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element.</param>
		/// <param name="writer">Writer.</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// Overridable hook that delegates to the static writer for the `Subjects` links.
			Comment customElement = element as Comment;
			if (!serializationContext.Result.Failed)
			{
				WriteChildElements(serializationContext, customElement, writer);
			}
		}

		/// <summary>
		/// Write child elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element.</param>
		/// <param name="writer">Writer.</param>
		private static void WriteChildElements(SerializationContext serializationContext, Comment element, XmlWriter writer)
		{
			// With no links, no `Subjects` element is written at all, which `ReadChildElements`
			// accepts.
			ReadOnlyCollection<CommentsReferenceTypes> elementLinks = CommentsReferenceTypes.GetLinksToSubjects(element);
			if (!serializationContext.Result.Failed && elementLinks.Count > 0)
			{
				DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(CommentsReferenceTypes.DomainClassId) as DomainRelationshipXmlSerializer;
				writer.WriteStartElement("Subjects");
				Type fwdRoleInstanceType = typeof(CommentsReferenceTypes);
				foreach (CommentsReferenceTypes relInstance in elementLinks)
				{
					// Stops at the first failure but still closes the `Subjects` element below.
					if (serializationContext.Result.Failed)
					{
						break;
					}

					// Subclass links are written in full by their own serializer and read back
					// through the full-element path. Exact `CommentsReferenceTypes` links are
					// written as a moniker of the subject by the subject's serializer.
					if (relInstance.GetType() != fwdRoleInstanceType)
					{
						// write full relationship instance
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
						serializer.Write(serializationContext, relInstance, writer);
					}
					else
					{
						// write moniker of target
						ModelElement rolePlayer = relInstance.Subject;
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(rolePlayer.GetDomainClass().Id);
						serializer.WriteMoniker(serializationContext, rolePlayer, writer, element, relSerializer);
					}
				}

				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Calculate qualified name.
		/// </summary>
		/// <param name="directory">Directory.</param>
		/// <param name="element">Element.</param>
		/// <returns>A string value.</returns>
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

			Comment instance = element as Comment;

            // A comment's qualified name is its Id in "D" form, the same form
            // `CreateMonikerInstance` normalises keys to.
            return instance.Id.ToString("D", CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Get moniker qualifier.
		/// </summary>
		/// <param name="directory">Directory.</param>
		/// <param name="element">Element.</param>
		/// <returns>A string value.</returns>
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

			// No qualifier is used, since monikers are keyed by the Guid alone.
			return string.Empty;
		}

		#endregion
	}
}
