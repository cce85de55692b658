using System;
using System.Globalization;
using System.Linq;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.Components
{
	#region NamedElementSerializer
	/// <summary>
	/// Serializer of the abstract NamedElement and base of the part's element serializers: the
	/// "name" and "description" attributes. For the classes without a serializer of their own
	/// (NamedElement, Commentable, Comment) it creates elements and monikers by the tag of the
	/// class or of a class derived from it, and names an element through its embedding parent:
	/// &lt;commentMoniker name="/Model/Comment1"/&gt;.
	/// </summary>
	public class NamedElementSerializer : DomainClassXmlSerializer
	{
		/// <summary>The domain class this serializer is registered for.</summary>
		protected virtual Guid SerializedClassId { get { return NamedElement.DomainClassId; } }

		// NamedElement is abstract: no tag of its own, only those of its descendants.
		public override string XmlTagName { get { return string.Empty; } }
		public override string MonikerTagName { get { return string.Empty; } }
		public override string MonikerAttributeName { get { return "name"; } }

		#region Read
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			NamedElement namedElement = (NamedElement)element;
			ComponentsXml.ReadAttribute(serializationContext, reader, "name", value => namedElement.Name = value);
			ComponentsXml.ReadAttribute(serializationContext, reader, "description", value => namedElement.Description = value);
		}

		/// <summary>Creates the element when the reader is on the tag of this class or of a concrete class derived from it.</summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			NamedElementSerializer serializer = this.ForTag(serializationContext, reader, partition, s => s.XmlTagName, true);
			return serializer == null ? null : serializer.CreateInstance(serializationContext, reader, partition);
		}

		/// <summary>Makes a moniker when the reader is on the moniker tag of this class or of a class derived from it (e.g. a Commentable's componentMoniker, inPortMoniker, outPortMoniker).</summary>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			NamedElementSerializer serializer = this.ForTag(serializationContext, reader, partition, s => s.MonikerTagName, false);
			return serializer == null ? null : serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
		}

		private NamedElementSerializer ForTag(SerializationContext serializationContext, XmlReader reader, Partition partition, Func<NamedElementSerializer, string> tag, bool concreteOnly)
		{
			if (serializationContext.Result.Failed || reader.EOF || reader.NodeType != XmlNodeType.Element)
			{
				return null;
			}
			DomainClassInfo domainClass = partition.DomainDataDirectory.GetDomainClass(this.SerializedClassId);
			return new[] { domainClass }.Concat(domainClass.AllDescendants)
				.Where(c => !concreteOnly || !c.ImplementationClass.IsAbstract)
				.Select(c => serializationContext.Directory.GetSerializer(c.Id) as NamedElementSerializer)
				.FirstOrDefault(s => s != null && !string.IsNullOrEmpty(tag(s)) && tag(s) == reader.LocalName);
		}

		/// <summary>The reference in the moniker attribute, made absolute by the relationship's serializer and resolved once the file is read.</summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string monikerString = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			if (string.IsNullOrEmpty(monikerString))
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, this.SerializedClassId, monikerString, partition.Store);
			moniker.Location = serializationContext.Location;
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null)
			{
				moniker.Line = lineInfo.LineNumber;
				moniker.Column = lineInfo.LinePosition;
			}
			return moniker;
		}
		#endregion

		#region Write
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			NamedElement namedElement = (NamedElement)element;
			ComponentsXml.WriteAttribute(serializationContext, writer, "name", namedElement.Name);
			ComponentsXml.WriteAttribute(serializationContext, writer, "description", namedElement.Description);
		}

		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element));
			writer.WriteEndElement();
		}
		#endregion

		#region Monikers
		/// <summary>"/Name" at the top, else the embedding parent's qualified name and "/Name" (e.g. "/Model/Comment1").</summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			ModelElement parent = DomainClassInfo.FindEmbeddingElement(element);
			string parentName = parent == null ? null : directory.GetSerializer(parent.GetDomainClass().Id).CalculateQualifiedName(directory, parent);
			string name = ((NamedElement)element).Name;
			return string.IsNullOrEmpty(parentName) ? string.Format(CultureInfo.CurrentCulture, "/{0}", name)
				: SimpleMonikerResolver.IsFullyQualified(parentName) ? string.Format(CultureInfo.CurrentCulture, "{0}/{1}", parentName, name)
				: string.Format(CultureInfo.CurrentCulture, "/{0}/{1}", parentName, name);
		}

		/// <summary>The embedding parent's qualifier; empty at the top.</summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			ModelElement parent = DomainClassInfo.FindEmbeddingElement(element);
			return parent == null ? string.Empty : directory.GetSerializer(parent.GetDomainClass().Id).GetMonikerQualifier(directory, parent);
		}
		#endregion
	}

	/// <summary>
	/// Serializer of the abstract Commentable (Component, ports): no properties of its own (its
	/// comments are written on the comment's side); it reads the monikers of its classes, which
	/// a comment's subjects are.
	/// </summary>
	public class CommentableSerializer : NamedElementSerializer
	{
		protected override Guid SerializedClassId { get { return Commentable.DomainClassId; } }
	}
	#endregion

	#region CommentSerializer
	/// <summary>
	/// A comment, in short form in the model's &lt;comments&gt;, with its text as the description
	/// and the elements it is about as monikers:
	/// &lt;comment name="Comment1" description="..."&gt;&lt;subjects&gt;&lt;componentMoniker name="/Model/A"/&gt;&lt;inPortMoniker name="/Model/A/In1"/&gt;&lt;/subjects&gt;&lt;/comment&gt;.
	/// </summary>
	public class CommentSerializer : NamedElementSerializer
	{
		protected override Guid SerializedClassId { get { return Comment.DomainClassId; } }
		public override string XmlTagName { get { return "comment"; } }
		public override string MonikerTagName { get { return "commentMoniker"; } }
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return new Comment(partition); }

		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			ComponentsXml.ReadChildren(serializationContext, reader, () =>
			{
				this.ReadElements(serializationContext, element, reader);
				return false;
			});
		}

		/// <summary>
		/// The subjects: each a Commentable's moniker (short form), or with a warning a full
		/// &lt;commentReferencesSubjects&gt; link; anything else is reported and skipped.
		/// </summary>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Comment comment = (Comment)element;
			while (ComponentsXml.IsOn(serializationContext, reader, "subjects"))
			{
				DomainClassXmlSerializer subjectSerializer = serializationContext.Directory.GetSerializer(Commentable.DomainClassId);
				DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(CommentReferencesSubjects.DomainClassId);
				ComponentsXml.ReadChildren(serializationContext, reader, () =>
				{
					Moniker subject = subjectSerializer.TryCreateMonikerInstance(serializationContext, reader, comment, CommentReferencesSubjects.DomainClassId, comment.Partition);
					if (subject != null)
					{
						new CommentReferencesSubjects(comment.Partition, new RoleAssignment(CommentReferencesSubjects.CommentDomainRoleId, comment), new RoleAssignment(CommentReferencesSubjects.SubjectDomainRoleId, subject));
						SerializationUtilities.Skip(reader);
						return true;
					}
					CommentReferencesSubjects link = linkSerializer.TryCreateInstance(serializationContext, reader, comment.Partition) as CommentReferencesSubjects;
					if (link != null)
					{
						ComponentsDesignerSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(CommentReferencesSubjects));
						DomainRoleInfo.SetRolePlayer(link, CommentReferencesSubjects.CommentDomainRoleId, comment);
						linkSerializer.Read(serializationContext, link, reader);
					}
					return link != null;
				});
			}
		}

		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			writer.WriteStartElement(this.XmlTagName);
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			Comment comment = (Comment)element;
			if (serializationContext.Result.Failed || comment.Subjects.Count == 0)
			{
				return;
			}
			DomainRelationshipXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(CommentReferencesSubjects.DomainClassId) as DomainRelationshipXmlSerializer;
			writer.WriteStartElement("subjects");
			foreach (Commentable subject in comment.Subjects.TakeWhile(s => !serializationContext.Result.Failed))
			{
				serializationContext.Directory.GetSerializer(subject.GetDomainClass().Id).WriteMoniker(serializationContext, subject, writer, comment, linkSerializer);
			}
			writer.WriteEndElement();
		}
	}
	#endregion

	#region Reference link serializers
	/// <summary>
	/// Base of the serializers of the reference relationships without a generated file. Their
	/// source writes them in short form, as the target's moniker, which this serializer makes
	/// relative to the source and reads back; the full form, read with a warning, is
	/// &lt;tag&gt;targetMoniker&lt;/tag&gt; with the source set by the caller. A link is never
	/// referenced itself, so a connector in the diagram file does not name its link.
	/// </summary>
	public abstract class ComponentsReferenceSerializer : DomainRelationshipXmlSerializer
	{
		private readonly string tag;
		private readonly Guid relationshipId;
		private readonly Func<Partition, RoleAssignment[], ElementLink> createLink;

		protected ComponentsReferenceSerializer(string tag, Guid relationshipId, Func<Partition, RoleAssignment[], ElementLink> createLink)
		{
			this.tag = tag;
			this.relationshipId = relationshipId;
			this.createLink = createLink;
		}

		public override string XmlTagName { get { return this.tag; } }
		public override string MonikerTagName { get { return string.Empty; } }
		public override string MonikerAttributeName { get { return string.Empty; } }

		/// <summary>A link with both roles still to be set: the source by the caller, the target by Read.</summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			DomainRelationshipInfo relationship = (DomainRelationshipInfo)partition.DomainDataDirectory.GetDomainClass(this.relationshipId);
			return this.createLink(partition, relationship.DomainRoles.Select(role => RoleAssignment.CreatePlaceholderRoleAssignment(role.Id)).ToArray());
		}

		/// <summary>The full form: its first child is the target's moniker; other children are reported.</summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ElementLink link = (ElementLink)element;
			DomainRoleInfo targetRole = ((DomainRelationshipInfo)link.GetDomainClass()).DomainRoles[1];
			DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(targetRole.RolePlayer.Id);
			Moniker target = null;
			ComponentsXml.ReadChildren(serializationContext, reader, () =>
			{
				Moniker moniker = target == null ? targetSerializer.TryCreateMonikerInstance(serializationContext, reader, link.LinkedElements[0], this.relationshipId, link.Partition) : null;
				if (moniker != null)
				{
					DomainRoleInfo.SetRolePlayerMoniker(link, targetRole.Id, target = moniker);
					SerializationUtilities.Skip(reader);
				}
				return moniker != null;
			});
			if (target == null && !serializationContext.Result.Failed)
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, link.GetDomainClass().Name);
			}
		}

		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			ComponentsDesignerSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, element.GetDomainClass().Name);
		}

		/// <summary>A name relative to the source's qualifier gets that qualifier in front.</summary>
		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			string key = SimpleMonikerResolver.IsFullyQualified(monikerString) ? monikerString
				: string.Format(CultureInfo.CurrentCulture, "{0}/{1}", serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id).GetMonikerQualifier(serializationContext.Directory, sourceElement), monikerString);
			return new Moniker(new MonikerKey(key, this.relationshipId, domainClassId, store), store);
		}

		/// <summary>The target's qualified name, without the qualifier it shares with the source.</summary>
		public override string SerializeReference(SerializationContext serializationContext, ModelElement sourceElement, ModelElement targetElement)
		{
			DomainXmlSerializerDirectory directory = serializationContext.Directory;
			DomainClassXmlSerializer targetSerializer = directory.GetSerializer(targetElement.GetDomainClass().Id);
			string name = targetSerializer.CalculateQualifiedName(directory, targetElement);
			string qualifier = targetSerializer.GetMonikerQualifier(directory, targetElement);
			if (!string.IsNullOrEmpty(qualifier) && qualifier == directory.GetSerializer(sourceElement.GetDomainClass().Id).GetMonikerQualifier(directory, sourceElement)
				&& !SimpleMonikerResolver.IsFullyQualified(name.Substring(qualifier.Length + 1)))
			{
				return name.Substring(qualifier.Length + 1);
			}
			return name;
		}
	}

	/// <summary>Superclass to subclass, written by the superclass as &lt;subclasses&gt;&lt;componentMoniker name="/Model/B"/&gt;&lt;/subclasses&gt;.</summary>
	public class GeneralizationSerializer : ComponentsReferenceSerializer
	{
		public GeneralizationSerializer() : base("generalization", Generalization.DomainClassId, (p, r) => new Generalization(p, r)) { }
	}

	/// <summary>Comment to the element it is about, written by the comment in its &lt;subjects&gt;.</summary>
	public class CommentReferencesSubjectsSerializer : ComponentsReferenceSerializer
	{
		public CommentReferencesSubjectsSerializer() : base("commentReferencesSubjects", CommentReferencesSubjects.DomainClassId, (p, r) => new CommentReferencesSubjects(p, r)) { }
	}
	#endregion

	#region ComponentsXml
	/// <summary>The reading and writing steps the serializers above share.</summary>
	internal static class ComponentsXml
	{
		/// <summary>True when the reader is on a start tag with this name and nothing has failed.</summary>
		internal static bool IsOn(SerializationContext serializationContext, XmlReader reader, string tag)
		{
			return !serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element && reader.LocalName == tag;
		}

		/// <summary>
		/// Reads the children of the element the reader is on, each through readChild; when it
		/// reads none (false), the element the reader is on is reported and skipped. Ends past the element.
		/// </summary>
		internal static void ReadChildren(SerializationContext serializationContext, XmlReader reader, Func<bool> readChild)
		{
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					if (!readChild() && !serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			SerializationUtilities.Skip(reader);
		}

		/// <summary>Sets a string property from the attribute, when there is one.</summary>
		internal static void ReadAttribute(SerializationContext serializationContext, XmlReader reader, string name, Action<string> set)
		{
			string value = reader.GetAttribute(name);
			if (!serializationContext.Result.Failed && value != null)
			{
				set(SerializationUtilities.UnescapeXmlString(value));
			}
		}

		/// <summary>Writes a string property as an attribute, unless it is "" (the default) and defaults are not written.</summary>
		internal static void WriteAttribute(SerializationContext serializationContext, XmlWriter writer, string name, string value)
		{
			if (!serializationContext.Result.Failed && value != null && (value.Length > 0 || serializationContext.WriteOptionalPropertiesWithDefaultValue))
			{
				writer.WriteAttributeString(name, value);
			}
		}
	}
	#endregion
}
