/*
 * Reads and writes the dratenix model as XML, using the modelling framework's serializer directory
 * to choose a serializer for each domain class and link. On reading, Read takes an element's
 * attributes first, then hands its children to ReadElements, which reads the container elements it
 * knows and returns on any other element so that Read can report and skip it. ReadContainer
 * creates each child through the serializer whose tag matches, attaches it to its parent, and only
 * then reads it. References to classes are written as name monikers relative to the source's model
 * and made absolute again when read, so both directions must agree on the "/Model/Name" form.
 * Every step checks serializationContext.Result.Failed and stops once an error has marked the
 * result failed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace dratenix.Dsl
{
	#region dratenixElementSerializer
	/// <summary>
	/// Base of the element serializers of the dratenix model file: an element is written as
	/// &lt;tag attributes&gt;child elements&lt;/tag&gt;, classes are referenced by name
	/// (&lt;persistentObjectMoniker name="Order"/&gt;, relative to the model), comments by Id.
	/// </summary>
	public abstract class dratenixElementSerializer : DomainClassXmlSerializer
	{
		/// <summary>The domain class this serializer is registered for.</summary>
		protected abstract Guid ClassId { get; }
		/// <summary>
		/// An empty tag makes ForTag pass over this serializer, so base serializers without their
		/// own tag never match an element in the file.
		/// </summary>
		public override string XmlTagName { get { return string.Empty; } }
		public override string MonikerTagName { get { return string.Empty; } }
		/// <summary>
		/// CommentSerializer returns true for SerializesId, so comments are referenced by Id and
		/// named classes by name.
		/// </summary>
		public override string MonikerAttributeName { get { return SerializesId ? "Id" : "name"; } }

		#region Read
		/// <summary>
		/// The reader starts on this element's start tag. ReadElements returns on the first child
		/// it does not handle; that child is reported and skipped, and the loop calls ReadElements
		/// again. For example, in &lt;persistentObject
		/// name="A"&gt;&lt;foo/&gt;&lt;properties&gt;…&lt;/properties&gt;&lt;/persistentObject&gt;,
		/// foo is reported and the properties are still read.
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Attributes can only be read while the reader is still on the start tag, so this must
			// come before SkipToFirstChild moves it inward.
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					this.ReadElements(serializationContext, element, reader);
					// Whatever ReadElements leaves on an element is not known here.
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						dratenixSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			// Moves past this element's end (or past the empty element) so that the caller's loop
			// finds the next sibling.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Creates the element when the reader is on the tag of this class or of a class derived
		/// from it, through that class's serializer.
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Only the serializer whose XmlTagName equals the reader's tag creates the element, so
			// a container of PersistentObjectBase children can hold both persistentObject and
			// persistentRootObject elements.
			dratenixElementSerializer serializer = this.ForTag(serializationContext, reader, partition, s => s.XmlTagName);
			return serializer == null ? null : serializer.CreateInstance(serializationContext, reader, partition);
		}

		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// The same search on moniker tags: a reference to PersistentObjectBase may be written
			// as persistentObjectMoniker or as persistentRootObjectMoniker.
			dratenixElementSerializer serializer = this.ForTag(serializationContext, reader, partition, s => s.MonikerTagName);
			return serializer == null ? null : serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
		}

		/// <summary>
		/// Returns null when the result has failed, the reader is at its end, or the reader is not
		/// on an element. Otherwise it checks this class and then all of its descendants, and
		/// returns the first serializer of this kind whose chosen tag is non-empty and equals the
		/// reader's local name. A registered serializer that is not a dratenixElementSerializer
		/// becomes null in the Select and is passed over.
		/// </summary>
		private dratenixElementSerializer ForTag(SerializationContext serializationContext, XmlReader reader, Partition partition, Func<dratenixElementSerializer, string> tag)
		{
			if (serializationContext.Result.Failed || reader.EOF || reader.NodeType != XmlNodeType.Element)
				return null;
			DomainClassInfo domainClass = partition.DomainDataDirectory.GetDomainClass(this.ClassId);
			return new[] { domainClass }.Concat(domainClass.AllDescendants)
				.Select(c => serializationContext.Directory.GetSerializer(c.Id) as dratenixElementSerializer)
				.FirstOrDefault(s => s != null && !string.IsNullOrEmpty(tag(s)) && tag(s) == reader.LocalName);
		}

		/// <summary>
		/// A reference read from the file; it is resolved once the whole file is read. A name
		/// relative to the model is made absolute by the relationship's serializer.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// The attribute is "name" or "Id", depending on SerializesId.
			string monikerString = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			// With no value there is nothing to resolve; the caller gets null and does not treat
			// the element as a reference.
			if (string.IsNullOrEmpty(monikerString))
			{
				dratenixSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			// When a relationship serializer is registered, it builds the key;
			// dratenixLinkSerializer.MonikerizeReference, for example, turns "Order" read inside
			// model "Shop" into "/Shop/Order", which matches CalculateQualifiedName. Without one,
			// the raw string becomes the key.
			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Moniker moniker = relSerializer != null
				? relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, this.ClassId, monikerString, partition.Store)
				: new Moniker(new MonikerKey(monikerString, relDomainClassId, this.ClassId, partition.Store), partition.Store);
			// The moniker keeps the file, line and column so that a reference that cannot be
			// resolved can be reported at its place in the file.
			moniker.Location = serializationContext.Location;
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null)
			{
				moniker.Line = lineInfo.LineNumber;
				moniker.Column = lineInfo.LinePosition;
			}
			return moniker;
		}

		/// <summary>
		/// Reads a container element (e.g. &lt;properties&gt;) whose children are elements of the
		/// given class, hands each new one to attach, then reads it.
		/// </summary>
		protected static void ReadContainer(SerializationContext serializationContext, XmlReader reader, Guid childClassId, Partition partition, Action<ModelElement> attach)
		{
			// Forwards a single class to the params overload.
			ReadContainer(serializationContext, reader, partition, attach, childClassId);
		}

		/// <summary>The same, with children of any of the given classes.</summary>
		protected static void ReadContainer(SerializationContext serializationContext, XmlReader reader, Partition partition, Action<ModelElement> attach, params Guid[] childClassIds)
		{
			// An empty container such as <properties/> has no children to read.
			if (reader.IsEmptyElement)
			{
				SerializationUtilities.Skip(reader);
				return;
			}
			SerializationUtilities.SkipToFirstChild(reader);
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Tries the given classes in order, and the first one whose serializer recognises
				// the tag creates the child.
				ModelElement child = childClassIds.Select(id => serializationContext.Directory.GetSerializer(id).TryCreateInstance(serializationContext, reader, partition)).FirstOrDefault(e => e != null);
				if (child == null)
				{
					// An element that none of the classes claims is reported, skipped, and the
					// loop goes on with its next sibling.
					dratenixSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
					continue;
				}
				// Attaching before Read matters. dratenixLinkSerializer.Read uses
				// LinkedElements[0] (the source set here) as the role player for the target's
				// moniker. GetMonikerQualifier also finds an object's model only once the object
				// has been added to it.
				attach(child);
				// The child is read by the serializer registered for its own concrete class, for
				// example PersistentRootObjectSerializer for a persistentRootObject.
				serializationContext.Directory.GetSerializer(child.GetDomainClass().Id).Read(serializationContext, child, reader);
			}
			// Leaves the container's end tag so the reader is on the container's next sibling.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>Sets a property from an attribute; a value that does not parse is reported and ignored.</summary>
		protected static void ReadAttribute<T>(SerializationContext serializationContext, XmlReader reader, string name, Action<T> set)
		{
			// A missing attribute leaves the property with the value it already has.
			string text = reader.GetAttribute(name);
			if (serializationContext.Result.Failed || text == null)
				return;
			T value;
			// For example, size="abc" read as uint? does not parse, so it is reported through
			// IgnoredPropertyValue and Size is not changed.
			if (SerializationUtilities.TryGetValue<T>(SerializationUtilities.UnescapeXmlString(text), out value))
				set(value);
			else
				dratenixSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, name, typeof(T), text);
		}

		/// <summary>
		/// The Id attribute as the Id of the element to create; a new Id when it is missing, and an
		/// error when it is not a Guid.
		/// </summary>
		internal static PropertyAssignment ReadId(SerializationContext serializationContext, XmlReader reader)
		{
			string id = reader.GetAttribute("Id");
			// The new Guid is kept when the Id attribute is missing or empty.
			Guid guid = Guid.NewGuid();
			if (!string.IsNullOrEmpty(id) && !Guid.TryParse(id, out guid))
			{
				dratenixSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), id);
			}
			// The Id is passed into the element's constructor, so an element keeps the same Id
			// from one save and load to the next, and monikers written as Id="..." find it.
			return new PropertyAssignment(ElementFactory.IdPropertyAssignment, guid);
		}
		#endregion

		#region Write
		/// <summary>
		/// Writes the start tag, then the attributes, and the child elements last, because an
		/// XmlWriter cannot add attributes to an element once its content has started.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			writer.WriteStartElement(this.XmlTagName);
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}
			if (this.SerializesId)
			{
				// Format "D" writes the Guid as 32 hex digits in hyphen-separated groups, with no
				// braces.
				writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.InvariantCulture));
			}
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		/// <summary>Writes the attribute unless the value is its default.</summary>
		protected static void WriteAttribute<T>(SerializationContext serializationContext, XmlWriter writer, string name, T value, T defaultValue)
		{
			// The attribute is left out when the value equals its default, unless the context asks
			// for defaults to be written. For example, a Property of type String with no size
			// writes neither "type" nor "size". object.Equals counts two nulls as equal, so a null
			// Size matches its null default.
			if (!serializationContext.Result.Failed && (serializationContext.WriteOptionalPropertiesWithDefaultValue || !object.Equals(value, defaultValue)))
			{
				writer.WriteAttributeString(name, SerializationUtilities.GetString<T>(serializationContext, value));
			}
		}

		/// <summary>Writes a container element with each element written by its own serializer; nothing when there are none.</summary>
		protected static void WriteContainer(SerializationContext serializationContext, XmlWriter writer, string containerTag, IEnumerable<ModelElement> elements)
		{
			// The elements are turned into a list once, so the count check and the writing loop
			// see the same items.
			List<ModelElement> list = elements.ToList();
			// Writing no container for an empty set means ReadElements simply never sees one, and
			// the element keeps its empty collection when read.
			if (serializationContext.Result.Failed || list.Count == 0)
				return;
			writer.WriteStartElement(containerTag);
			foreach (ModelElement element in list)
			{
				// Each element is written by the serializer of its own concrete class, so the
				// links in "targets" come out as association or containment elements.
				serializationContext.Directory.GetSerializer(element.GetDomainClass().Id).Write(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// This produces, for example, &lt;persistentObjectMoniker name="Order"/&gt;. With a
		/// relationship serializer the value is its relative reference; without one it is the full
		/// qualified name.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, relSerializer != null
				? relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element)
				: this.CalculateQualifiedName(serializationContext.Directory, element));
			writer.WriteEndElement();
		}
		#endregion

		#region Monikers
		/// <summary>An Id, or "/Model/Name" for a named element inside the model.</summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			// For example, a class "Order" in model "Shop" gives "/Shop/Order", and a comment
			// gives its Id Guid. Serializers that do not serialize Ids treat the element as a
			// NamedElement.
			return this.SerializesId ? element.Id.ToString("D", CultureInfo.InvariantCulture) : this.GetMonikerQualifier(directory, element) + "/" + ((NamedElement)element).Name;
		}

		/// <summary>"/Model" for the elements inside a model, so that names within it are written alone.</summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			// The model is found through the element's back-reference to it. For any other kind of
			// element, and for an element not yet in a model, the qualifier is empty.
			PersistentObjectModel model = element is PersistentObject ? ((PersistentObject)element).PersistentObjectModel
				: element is PersistentRootObject ? ((PersistentRootObject)element).PersistentObjectModel
				: element is Comment ? ((Comment)element).PersistentObjectModel : null;
			// For example, model "Shop" gives "/Shop".
			return model == null ? string.Empty : "/" + model.Name;
		}
		#endregion
	}
	#endregion

	#region Element serializers
	/// <summary>Name and description of every named element.</summary>
	public class NamedElementSerializer : dratenixElementSerializer
	{
		/// <summary>
		/// There is no tag here, so this serializer only supplies name and description to its
		/// subclasses.
		/// </summary>
		protected override Guid ClassId { get { return NamedElement.DomainClassId; } }
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			NamedElement instance = (NamedElement)element;
			// "name" and "description" are both optional attributes; one that is missing leaves
			// its property unchanged.
			ReadAttribute<string>(serializationContext, reader, "name", v => instance.Name = v);
			ReadAttribute<string>(serializationContext, reader, "description", v => instance.Description = v);
		}
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			NamedElement instance = (NamedElement)element;
			// An empty name or description is not written.
			WriteAttribute(serializationContext, writer, "name", instance.Name, string.Empty);
			WriteAttribute(serializationContext, writer, "description", instance.Description, string.Empty);
		}
	}

	/// <summary>The root element of the file: the root object, then the persistent objects and the comments.</summary>
	public class PersistentObjectModelSerializer : NamedElementSerializer
	{
		protected override Guid ClassId { get { return PersistentObjectModel.DomainClassId; } }
		/// <summary>
		/// The root tag of the file; the model is the only element with this tag.
		/// </summary>
		public override string XmlTagName { get { return "persistentObjectModel"; } }
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return new PersistentObjectModel(partition); }

		public override void WriteRootElement(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// The model is written like any other element, with dslVersion added.
			this.Write(serializationContext, element, writer, new RootElementSettings { Version = new Version(1, 0, 0, 0) });
		}

		/// <summary>
		/// Reads root-object, persistentObjects and comments elements in any order. It returns on
		/// any other element, so the base Read reports and skips it. When the root object cannot be
		/// created, it returns as well.
		/// </summary>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			PersistentObjectModel model = (PersistentObjectModel)element;
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				switch (reader.LocalName)
				{
					case "persistentRootObject":
						ModelElement root = serializationContext.Directory.GetSerializer(PersistentRootObject.DomainClassId).TryCreateInstance(serializationContext, reader, model.Partition);
						if (root == null)
							return;
						// The model's root is set before the root object is read, so that its
						// relations can qualify their target names with "/Model" while they are
						// read.
						model.PersistentRootObject = (PersistentRootObject)root;
						serializationContext.Directory.GetSerializer(PersistentRootObject.DomainClassId).Read(serializationContext, root, reader);
						// continue re-checks the loop, and the reader is now on the next sibling.
						continue;
					case "persistentObjects":
						ReadContainer(serializationContext, reader, PersistentObject.DomainClassId, model.Partition, e => model.PersistentObjects.Add((PersistentObject)e));
						continue;
					case "comments":
						ReadContainer(serializationContext, reader, Comment.DomainClassId, model.Partition, e => model.Comments.Add((Comment)e));
						continue;
				}
				return;
			}
		}

		/// <summary>
		/// Writes the root object, then the persistentObjects and comments containers; empty
		/// containers are left out.
		/// </summary>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			PersistentObjectModel model = (PersistentObjectModel)element;
			if (model.PersistentRootObject != null)
			{
				serializationContext.Directory.GetSerializer(PersistentRootObject.DomainClassId).Write(serializationContext, model.PersistentRootObject, writer);
			}
			WriteContainer(serializationContext, writer, "persistentObjects", model.PersistentObjects);
			WriteContainer(serializationContext, writer, "comments", model.Comments);
		}

		/// <summary>
		/// The model is the outermost named element, so its name is qualified by a slash alone, for
		/// example "/Shop".
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element) { return "/" + ((PersistentObjectModel)element).Name; }
	}

	/// <summary>
	/// A class: its properties, methods, the relations it is the source of and (for a persistent
	/// object) its subclasses. Classes are referenced by name.
	/// </summary>
	public class PersistentObjectBaseSerializer : NamedElementSerializer
	{
		/// <summary>
		/// No tag is given here, so elements reach this class's members through
		/// PersistentObjectSerializer or PersistentRootObjectSerializer.
		/// </summary>
		protected override Guid ClassId { get { return PersistentObjectBase.DomainClassId; } }

		/// <summary>
		/// Reads the properties, methods, targets and subclasses containers in any order, and
		/// returns on any other element so that the base Read can report it. For targets and
		/// subclasses, the new link gets this class as its source or superclass before its Read
		/// runs, and that Read then reads the target moniker relative to this class's model.
		/// </summary>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			PersistentObjectBase instance = (PersistentObjectBase)element;
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				switch (reader.LocalName)
				{
					case "properties":
						ReadContainer(serializationContext, reader, Property.DomainClassId, instance.Partition, e => instance.Properties.Add((Property)e));
						continue;
					case "methods":
						ReadContainer(serializationContext, reader, Method.DomainClassId, instance.Partition, e => instance.Methods.Add((Method)e));
						continue;
					case "targets":
						// Children are created by the serializer registered for PersistentRelation
						// and its descendants, so association and containment elements both fit
						// here.
						ReadContainer(serializationContext, reader, PersistentRelation.DomainClassId, instance.Partition, e => DomainRoleInfo.SetRolePlayer((ElementLink)e, PersistentRelation.SourceDomainRoleId, instance));
						continue;
					case "subclasses":
						ReadContainer(serializationContext, reader, Generalization.DomainClassId, instance.Partition, e => DomainRoleInfo.SetRolePlayer((ElementLink)e, Generalization.SuperclassDomainRoleId, instance));
						continue;
				}
				return;
			}
		}

		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			PersistentObjectBase instance = (PersistentObjectBase)element;
			WriteContainer(serializationContext, writer, "properties", instance.Properties);
			WriteContainer(serializationContext, writer, "methods", instance.Methods);
			WriteContainer(serializationContext, writer, "targets", PersistentRelation.GetLinksToTargets(instance));
			// Only a PersistentObject writes subclasses; a root object writes properties, methods
			// and targets.
			if (instance is PersistentObject)
			{
				WriteContainer(serializationContext, writer, "subclasses", Generalization.GetLinksToSubclasses((PersistentObject)instance));
			}
		}
	}

	/// <summary>
	/// Classes are stored as persistentObject elements and referenced as
	/// &lt;persistentObjectMoniker name="..."/&gt;.
	/// </summary>
	public class PersistentObjectSerializer : PersistentObjectBaseSerializer
	{
		protected override Guid ClassId { get { return PersistentObject.DomainClassId; } }
		public override string XmlTagName { get { return "persistentObject"; } }
		public override string MonikerTagName { get { return "persistentObjectMoniker"; } }
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return new PersistentObject(partition); }
	}

	/// <summary>
	/// Same as PersistentObjectSerializer, with the root object's own tags.
	/// </summary>
	public class PersistentRootObjectSerializer : PersistentObjectBaseSerializer
	{
		protected override Guid ClassId { get { return PersistentRootObject.DomainClassId; } }
		public override string XmlTagName { get { return "persistentRootObject"; } }
		public override string MonikerTagName { get { return "persistentRootObjectMoniker"; } }
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return new PersistentRootObject(partition); }
	}

	/// <summary>
	/// A property element holds the name and description attributes, followed by its own
	/// attributes.
	/// </summary>
	public class PropertySerializer : NamedElementSerializer
	{
		protected override Guid ClassId { get { return Property.DomainClassId; } }
		public override string XmlTagName { get { return "property"; } }
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return new Property(partition); }

		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// The name and description are read first, by NamedElementSerializer.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			Property instance = (Property)element;
			// The type is parsed as a SupportedType value; text that is not one of its values is
			// reported and ignored.
			ReadAttribute<SupportedType>(serializationContext, reader, "type", v => instance.Type = v);
			ReadAttribute<string>(serializationContext, reader, "defaultValue", v => instance.DefaultValue = v);
			ReadAttribute<bool>(serializationContext, reader, "objectName", v => instance.ObjectName = v);
			// Size is optional: a missing attribute leaves it as it was, and on writing a null
			// size writes nothing.
			ReadAttribute<uint?>(serializationContext, reader, "size", v => instance.Size = v);
			ReadAttribute<bool>(serializationContext, reader, "cachedBLOB", v => instance.CachedBLOB = v);
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			Property instance = (Property)element;
			// These defaults decide what is left out of the file. A String property that is not
			// the object name, with no default value, size or cached BLOB, is written with its
			// name and description only.
			WriteAttribute(serializationContext, writer, "type", instance.Type, SupportedType.String);
			WriteAttribute(serializationContext, writer, "defaultValue", instance.DefaultValue, string.Empty);
			WriteAttribute(serializationContext, writer, "objectName", instance.ObjectName, false);
			WriteAttribute(serializationContext, writer, "size", instance.Size, null);
			WriteAttribute(serializationContext, writer, "cachedBLOB", instance.CachedBLOB, false);
		}
	}

	/// <summary>
	/// A method holds only the name and description attributes and has no children.
	/// </summary>
	public class MethodSerializer : NamedElementSerializer
	{
		protected override Guid ClassId { get { return Method.DomainClassId; } }
		public override string XmlTagName { get { return "method"; } }
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return new Method(partition); }
	}

	/// <summary>A comment, with its Id (its shape refers to it), its text and the classes it is about.</summary>
	public class CommentSerializer : dratenixElementSerializer
	{
		protected override Guid ClassId { get { return Comment.DomainClassId; } }
		public override string XmlTagName { get { return "comment"; } }
		public override string MonikerTagName { get { return "commentMoniker"; } }
		/// <summary>
		/// The comment's Id is written, its qualified name is that Id, and references to it use
		/// Id="...".
		/// </summary>
		public override bool SerializesId { get { return true; } }
		/// <summary>
		/// The comment is created with the Id from the file, so that references by Id still find it
		/// after loading.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return new Comment(partition, ReadId(serializationContext, reader)); }

		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Comments are not NamedElements, so only "text" is read here.
			ReadAttribute<string>(serializationContext, reader, "text", v => ((Comment)element).Text = v);
		}
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			WriteAttribute(serializationContext, writer, "text", ((Comment)element).Text, string.Empty);
		}

		/// <summary>
		/// Reads a subjects element when the reader is on one; for any other element it returns at
		/// once, and the base Read reports and skips it.
		/// </summary>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (reader.LocalName == "subjects")
			{
				// The comment is set as the link's MyComment role before the link is read, so the
				// subject moniker is made absolute with the comment's model.
				ReadContainer(serializationContext, reader, CommentsReferencePersistentObjectBases.DomainClassId, element.Partition, e => DomainRoleInfo.SetRolePlayer((ElementLink)e, CommentsReferencePersistentObjectBases.MyCommentDomainRoleId, element));
			}
		}
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			WriteContainer(serializationContext, writer, "subjects", CommentsReferencePersistentObjectBases.GetLinksToSubjects((Comment)element));
		}
	}
	#endregion

	#region Link serializers
	/// <summary>
	/// Base of the serializers of the links that are not PersistentRelations. A reference link is
	/// written by its source as &lt;tag Id="..."&gt;&lt;target moniker/&gt;&lt;/tag&gt;; an embedding
	/// link is not written (its target is written inside its source).
	/// </summary>
	public abstract class dratenixLinkSerializer : DomainRelationshipXmlSerializer
	{
		/// <summary>
		/// Used as the relationship's class Id in the monikers this serializer creates.
		/// </summary>
		protected abstract Guid ClassId { get; }
		public override string XmlTagName { get { return string.Empty; } }
		public override string MonikerTagName { get { return string.Empty; } }
		/// <summary>A link is referenced (by its connector) by Id.</summary>
		public override string MonikerAttributeName { get { return "Id"; } }

		/// <summary>
		/// The first child that the target class's serializer accepts as a moniker becomes the
		/// link's target; every child is skipped, and any other child is reported. A link with no
		/// target, including an empty element, is reported as dangling.
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ElementLink link = (ElementLink)element;
			DomainRelationshipInfo relationship = (DomainRelationshipInfo)link.GetDomainClass();
			// Role 0 is taken as the source and role 1 as the target, matching Write, which uses
			// LinkedElements[0] and [1].
			DomainRoleInfo target = relationship.DomainRoles[1];
			Moniker moniker = null;
			if (!reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				// The serializer of the target role's class accepts moniker tags of that class and
				// its descendants.
				DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(target.RolePlayer.Id);
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					// After the first moniker, the null check fails for later children, so they
					// are reported instead of replacing the target. LinkedElements[0] is the
					// source that ReadContainer's attach has already set.
					if (moniker == null && (moniker = targetSerializer.TryCreateMonikerInstance(serializationContext, reader, link.LinkedElements[0], this.ClassId, link.Partition)) != null)
					{
						DomainRoleInfo.SetRolePlayerMoniker(link, target.Id, moniker);
					}
					else
					{
						dratenixSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					}
					// Skips the current child in both branches, so the loop always moves on to the
					// next sibling.
					SerializationUtilities.Skip(reader);
				}
			}
			if (moniker == null)
			{
				dratenixSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, relationship.Name);
			}
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Writes, for example, &lt;generalization Id="…"&gt;&lt;persistentObjectMoniker
		/// name="Sub"/&gt;&lt;/generalization&gt;. Passing this as the relationship serializer lets
		/// SerializeReference shorten the name.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			ElementLink link = (ElementLink)element;
			writer.WriteStartElement(this.XmlTagName);
			writer.WriteAttributeString("Id", link.Id.ToString("D", CultureInfo.InvariantCulture));
			ModelElement target = link.LinkedElements[1];
			serializationContext.Directory.GetSerializer(target.GetDomainClass().Id).WriteMoniker(serializationContext, target, writer, link.LinkedElements[0], this);
			writer.WriteEndElement();
		}

		/// <summary>A name relative to the source's model gets the model in front (as in PersistentRelationSerializer).</summary>
		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			// A string that SimpleMonikerResolver takes as fully qualified is kept. Otherwise the
			// source's qualifier is put in front, so "Order" read in model "Shop" becomes
			// "/Shop/Order", which is the form CalculateQualifiedName gives the target.
			string key = SimpleMonikerResolver.IsFullyQualified(monikerString) ? monikerString
				: serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id).GetMonikerQualifier(serializationContext.Directory, sourceElement) + "/" + monikerString;
			return new Moniker(new MonikerKey(key, this.ClassId, domainClassId, store), store);
		}

		/// <summary>The target's name, without the model in front when source and target are in the same model.</summary>
		public override string SerializeReference(SerializationContext serializationContext, ModelElement sourceElement, ModelElement targetElement)
		{
			DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
			string name = targetSerializer.CalculateQualifiedName(serializationContext.Directory, targetElement);
			string qualifier = targetSerializer.GetMonikerQualifier(serializationContext.Directory, targetElement);
			string sourceQualifier = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id).GetMonikerQualifier(serializationContext.Directory, sourceElement);
			// For example, the target name is "/Shop/Order" and both qualifiers are "/Shop", so
			// Substring(6) gives "Order". When the models differ, or the target has no qualifier,
			// the full name is written.
			return !string.IsNullOrEmpty(qualifier) && qualifier == sourceQualifier ? name.Substring(qualifier.Length + 1) : name;
		}

		/// <summary>
		/// Links are referenced by Id.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element) { return element.Id.ToString("D", CultureInfo.InvariantCulture); }

		/// <summary>
		/// A missing Id attribute gives an empty key.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			return new Moniker(new MonikerKey(reader.GetAttribute("Id") ?? string.Empty, relDomainClassId, this.ClassId, partition.Store), partition.Store);
		}
	}

	/// <summary>Superclass to subclass, written inside the superclass's &lt;subclasses&gt;.</summary>
	public class GeneralizationSerializer : dratenixLinkSerializer
	{
		protected override Guid ClassId { get { return Generalization.DomainClassId; } }
		public override string XmlTagName { get { return "generalization"; } }
		public override string MonikerTagName { get { return "generalizationMoniker"; } }
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// The link is created with no role players. ReadContainer's attach sets the
			// superclass, and Read then sets the subclass from its moniker.
			return new Generalization(partition, new RoleAssignment[0], new[] { dratenixElementSerializer.ReadId(serializationContext, reader) });
		}
	}

	/// <summary>Comment to class, written inside the comment's &lt;subjects&gt;.</summary>
	public class CommentsReferencePersistentObjectBasesSerializer : dratenixLinkSerializer
	{
		protected override Guid ClassId { get { return CommentsReferencePersistentObjectBases.DomainClassId; } }
		public override string XmlTagName { get { return "commentLink"; } }
		public override string MonikerTagName { get { return "commentLinkMoniker"; } }
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Created without role players in the same way: the comment is set by attach and the
			// subject by the moniker.
			return new CommentsReferencePersistentObjectBases(partition, new RoleAssignment[0], new[] { dratenixElementSerializer.ReadId(serializationContext, reader) });
		}
	}

	/// <summary>The embedding links: the model's objects and comments, a class's properties and methods.</summary>
	public class dratenixEmbeddingSerializer : dratenixLinkSerializer
	{
		/// <summary>
		/// Embedding links are not written or read as elements of their own; their targets are read
		/// into and written from their source's containers.
		/// </summary>
		protected override Guid ClassId { get { return Guid.Empty; } }
	}

	/// <summary>
	/// An association or containment: &lt;tag Id="..." properties&gt;&lt;target moniker/&gt;&lt;/tag&gt;,
	/// written inside the source's &lt;targets&gt;, through PersistentRelationSerializer's attribute
	/// and target members.
	/// </summary>
	public abstract class dratenixRelationSerializer : PersistentRelationSerializer
	{
		/// <summary>
		/// Relations are referenced by Id.
		/// </summary>
		public override string MonikerAttributeName { get { return "Id"; } }

		/// <summary>
		/// Reads the attributes, then the target moniker from the first child through
		/// PersistentRelationSerializer. Any further child is reported and skipped. An empty
		/// element has no target and is reported as dangling, unless the result has already failed.
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				this.ReadTargetRolePlayer(serializationContext, element, reader);
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					dratenixSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
				}
			}
			else if (!serializationContext.Result.Failed)
			{
				dratenixSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, element.GetDomainClass().Name);
			}
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// The Id and the other attributes come before the target moniker, as the XmlWriter
		/// requires.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			PersistentRelation relation = (PersistentRelation)element;
			writer.WriteStartElement(this.XmlTagName);
			writer.WriteAttributeString("Id", relation.Id.ToString("D", CultureInfo.InvariantCulture));
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			// The source and this serializer are passed so that a target in the same model is
			// written by its name alone.
			serializationContext.Directory.GetSerializer(relation.Target.GetDomainClass().Id).WriteMoniker(serializationContext, relation.Target, writer, relation.Source, this);
			writer.WriteEndElement();
		}
	}

	public class AssociationSerializer : dratenixRelationSerializer
	{
		public override string XmlTagName { get { return "association"; } }
		public override string MonikerTagName { get { return "associationMoniker"; } }
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// The role players are set afterwards: the source by attach in "targets", and the
			// target by ReadTargetRolePlayer.
			return new Association(partition, new RoleAssignment[0], new[] { dratenixElementSerializer.ReadId(serializationContext, reader) });
		}
	}

	public class ContainmentSerializer : dratenixRelationSerializer
	{
		public override string XmlTagName { get { return "containment"; } }
		public override string MonikerTagName { get { return "containmentMoniker"; } }
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Created like an association, with only the Id taken from the file.
			return new Containment(partition, new RoleAssignment[0], new[] { dratenixElementSerializer.ReadId(serializationContext, reader) });
		}
	}
	#endregion

	#region dratenixSerializationBehavior
	/// <summary>
	/// The serializers of the dratenix model: one for each class and link, the diagram and each shape.
	/// </summary>
	public sealed class dratenixSerializationBehavior : DomainXmlSerializationBehavior
	{
		/// <summary>
		/// Created once; the private constructor leaves Instance as the only way to get it.
		/// </summary>
		private static readonly dratenixSerializationBehavior instance = new dratenixSerializationBehavior();
		public static dratenixSerializationBehavior Instance { get { return instance; } }
		private dratenixSerializationBehavior() { }

		/// <summary>
		/// Builds a new list on each get. The five embedding relationships share
		/// dratenixEmbeddingSerializer, and PersistentRelation is registered with
		/// PersistentRelationSerializer, which creates its children for the targets containers.
		/// </summary>
		public override ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> AllSerializers
		{
			get
			{
				return new List<DomainXmlSerializerDirectoryEntry>
				{
					new DomainXmlSerializerDirectoryEntry(NamedElement.DomainClassId, typeof(NamedElementSerializer)),
					new DomainXmlSerializerDirectoryEntry(PersistentObjectModel.DomainClassId, typeof(PersistentObjectModelSerializer)),
					new DomainXmlSerializerDirectoryEntry(PersistentObjectBase.DomainClassId, typeof(PersistentObjectBaseSerializer)),
					new DomainXmlSerializerDirectoryEntry(PersistentObject.DomainClassId, typeof(PersistentObjectSerializer)),
					new DomainXmlSerializerDirectoryEntry(PersistentRootObject.DomainClassId, typeof(PersistentRootObjectSerializer)),
					new DomainXmlSerializerDirectoryEntry(Property.DomainClassId, typeof(PropertySerializer)),
					new DomainXmlSerializerDirectoryEntry(Method.DomainClassId, typeof(MethodSerializer)),
					new DomainXmlSerializerDirectoryEntry(Comment.DomainClassId, typeof(CommentSerializer)),
					new DomainXmlSerializerDirectoryEntry(PersistentRelation.DomainClassId, typeof(PersistentRelationSerializer)),
					new DomainXmlSerializerDirectoryEntry(Association.DomainClassId, typeof(AssociationSerializer)),
					new DomainXmlSerializerDirectoryEntry(Containment.DomainClassId, typeof(ContainmentSerializer)),
					new DomainXmlSerializerDirectoryEntry(Generalization.DomainClassId, typeof(GeneralizationSerializer)),
					new DomainXmlSerializerDirectoryEntry(CommentsReferencePersistentObjectBases.DomainClassId, typeof(CommentsReferencePersistentObjectBasesSerializer)),
					new DomainXmlSerializerDirectoryEntry(PersistentObjectModelHasPersistentObjects.DomainClassId, typeof(dratenixEmbeddingSerializer)),
					new DomainXmlSerializerDirectoryEntry(PersistentObjectModelHasPersistentRootObject.DomainClassId, typeof(dratenixEmbeddingSerializer)),
					new DomainXmlSerializerDirectoryEntry(PersistentObjectModelHasComments.DomainClassId, typeof(dratenixEmbeddingSerializer)),
					new DomainXmlSerializerDirectoryEntry(PersistentObjectBaseHasProperties.DomainClassId, typeof(dratenixEmbeddingSerializer)),
					new DomainXmlSerializerDirectoryEntry(PersistentObjectBaseHasMethods.DomainClassId, typeof(dratenixEmbeddingSerializer)),
					new DomainXmlSerializerDirectoryEntry(dratenixDiagram.DomainClassId, typeof(dratenixDiagramSerializer)),
					new DomainXmlSerializerDirectoryEntry(PersistentObjectShape.DomainClassId, typeof(PersistentObjectShapeSerializer)),
					new DomainXmlSerializerDirectoryEntry(PersistentRootObjectShape.DomainClassId, typeof(PersistentRootObjectShapeSerializer)),
					new DomainXmlSerializerDirectoryEntry(CommentBoxShape.DomainClassId, typeof(CommentBoxShapeSerializer)),
					new DomainXmlSerializerDirectoryEntry(AssociationConnector.DomainClassId, typeof(AssociationConnectorSerializer)),
					new DomainXmlSerializerDirectoryEntry(ContainmentConnector.DomainClassId, typeof(ContainmentConnectorSerializer)),
					new DomainXmlSerializerDirectoryEntry(GeneralizationConnector.DomainClassId, typeof(GeneralizationConnectorSerializer)),
					new DomainXmlSerializerDirectoryEntry(CommentConnector.DomainClassId, typeof(CommentConnectorSerializer)),
				}.AsReadOnly();
			}
		}
	}
	#endregion
}
