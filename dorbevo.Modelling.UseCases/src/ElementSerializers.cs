using System;
using System.Globalization;
using System.Linq;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.UseCases
{
	#region CommentedElementSerializer
	/// <summary>
	/// Serializer of the abstract CommentedElement, between NamedElementSerializer and
	/// UseCaseElementSerializer. It adds nothing: a commented element has no properties of its own,
	/// and its comments are written by each comment, as the monikers of its subjects.
	/// </summary>
	public class CommentedElementSerializer : NamedElementSerializer
	{
	}
	#endregion

	#region ActorSerializer
	/// <summary>
	/// An actor, in the model's &lt;UseCaseElements&gt;: &lt;actor Name="..." Kind="..."&gt; with the
	/// &lt;SuperTypes&gt; and &lt;AssociationTo&gt; its base serializer reads and writes; it is
	/// referenced as &lt;actorMoniker Name="/Model/Actor"/&gt;.
	/// </summary>
	public class ActorSerializer : UseCaseElementSerializer
	{
		public override string XmlTagName { get { return "actor"; } }
		public override string MonikerTagName { get { return "actorMoniker"; } }
		public override string MonikerAttributeName { get { return "Name"; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new Actor(partition);
		}

		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			UseCasesXml.Read(serializationContext, reader, () => this.ReadPropertiesFromAttributes(serializationContext, element, reader), () => this.ReadElements(serializationContext, element, reader));
		}

		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			UseCasesXml.Write(serializationContext, writer, this.XmlTagName, rootElementSettings, () => this.WritePropertiesAsAttributes(serializationContext, element, writer), () => this.WriteElements(serializationContext, element, writer));
		}

		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			UseCasesXml.WriteMoniker(writer, this.MonikerTagName, this.MonikerAttributeName, relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element));
		}
	}
	#endregion

	#region CommentSerializer
	/// <summary>
	/// A comment, in the model's &lt;Comments&gt;, its text in "description" and the elements it is
	/// about in short form (nothing else saves these links):
	/// &lt;comment Name="Comment1" description="..."&gt;&lt;Subjects&gt;&lt;useCaseMoniker Name="/Model/Pay"/&gt;&lt;/Subjects&gt;&lt;/comment&gt;.
	/// Its comment box shape references it as &lt;commentMoniker Name="/Model/Comment1"/&gt;.
	/// </summary>
	public class CommentSerializer : NamedElementSerializer
	{
		public override string XmlTagName { get { return "comment"; } }
		public override string MonikerTagName { get { return "commentMoniker"; } }
		public override string MonikerAttributeName { get { return "Name"; } }

		/// <summary>A comment only from its own tag (the base would create any named element).</summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return !serializationContext.Result.Failed && reader.NodeType == XmlNodeType.Element && reader.LocalName == this.XmlTagName ? this.CreateInstance(serializationContext, reader, partition) : null;
		}

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new Comment(partition);
		}

		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			UseCasesXml.Read(serializationContext, reader, () => this.ReadPropertiesFromAttributes(serializationContext, element, reader), () => this.ReadElements(serializationContext, element, reader));
		}

		/// <summary>The &lt;Subjects&gt;, each an actor's or use case's moniker, resolved once the file is read.</summary>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Comment comment = (Comment)element;
			DomainClassXmlSerializer subjectSerializer = serializationContext.Directory.GetSerializer(UseCaseElement.DomainClassId);
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element && reader.LocalName == "Subjects")
			{
				UseCasesXml.ReadChildren(serializationContext, reader, () =>
				{
					Moniker subject = subjectSerializer.TryCreateMonikerInstance(serializationContext, reader, comment, CommentSubjects.DomainClassId, comment.Partition);
					if (subject != null)
					{
						new CommentSubjects(comment.Partition, new RoleAssignment(CommentSubjects.CommentDomainRoleId, comment), new RoleAssignment(CommentSubjects.SubjectDomainRoleId, subject));
						SerializationUtilities.Skip(reader);
					}
					return subject != null;
				});
			}
		}

		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			UseCasesXml.Write(serializationContext, writer, this.XmlTagName, rootElementSettings, () => this.WritePropertiesAsAttributes(serializationContext, element, writer), () => this.WriteElements(serializationContext, element, writer));
		}

		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			Comment comment = (Comment)element;
			DomainRelationshipXmlSerializer linkSerializer = (DomainRelationshipXmlSerializer)serializationContext.Directory.GetSerializer(CommentSubjects.DomainClassId);
			if (serializationContext.Result.Failed || comment.Subjects.Count == 0)
			{
				return;
			}
			writer.WriteStartElement("Subjects");
			foreach (CommentedElement subject in comment.Subjects.TakeWhile(s => !serializationContext.Result.Failed))
			{
				serializationContext.Directory.GetSerializer(subject.GetDomainClass().Id).WriteMoniker(serializationContext, subject, writer, comment, linkSerializer);
			}
			writer.WriteEndElement();
		}

		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			UseCasesXml.WriteMoniker(writer, this.MonikerTagName, this.MonikerAttributeName, relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element));
		}
	}
	#endregion

	#region Link serializers
	/// <summary>
	/// Base of the part's link serializers without a generated file. A link is read and written
	/// inside its source's element, which sets the source role player: in full form as
	/// &lt;tag properties&gt;target&lt;/tag&gt;, the target being its moniker or, for an embedding,
	/// the element itself; in short form the source writes only the target's moniker, which this
	/// serializer makes relative to the source (SerializeReference) and qualifies again (MonikerizeReference).
	/// </summary>
	public abstract class UseCasesLinkSerializer : DomainRelationshipXmlSerializer
	{
		private readonly string tag;
		private readonly Guid relationshipId;
		private readonly Func<Partition, RoleAssignment[], ElementLink> createLink;

		protected UseCasesLinkSerializer(string tag, Guid relationshipId, Func<Partition, RoleAssignment[], ElementLink> createLink)
		{
			this.tag = tag;
			this.relationshipId = relationshipId;
			this.createLink = createLink;
		}

		/// <summary>True when the target is written in full inside the link (an embedding).</summary>
		protected virtual bool EmbedsTarget { get { return false; } }
		public override string XmlTagName { get { return this.tag; } }
		public override string MonikerTagName { get { return string.Empty; } }
		public override string MonikerAttributeName { get { return string.Empty; } }

		/// <summary>A link with both roles still to be set: the source by the caller, the target by Read.</summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			DomainRelationshipInfo relationship = (DomainRelationshipInfo)partition.DomainDataDirectory.GetDomainClass(this.relationshipId);
			return this.createLink(partition, relationship.DomainRoles.Select(role => RoleAssignment.CreatePlaceholderRoleAssignment(role.Id)).ToArray());
		}

		/// <summary>The properties, then the target; a link without one is reported (and deleted when the load commits).</summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ElementLink link = (ElementLink)element;
			bool targetRead = false;
			this.ReadPropertiesFromAttributes(serializationContext, link, reader);
			UseCasesXml.ReadChildren(serializationContext, reader, () => !targetRead && (targetRead = this.ReadTargetRolePlayer(serializationContext, link, reader)));
			if (!targetRead && !serializationContext.Result.Failed)
			{
				UseCasesSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, link.GetDomainClass().Name);
			}
		}

		/// <summary>Reads the target when the reader is on it; false (reader untouched) otherwise.</summary>
		private bool ReadTargetRolePlayer(SerializationContext serializationContext, ElementLink link, XmlReader reader)
		{
			DomainRoleInfo targetRole = ((DomainRelationshipInfo)link.GetDomainClass()).DomainRoles[1];
			DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(targetRole.RolePlayer.Id);
			if (this.EmbedsTarget)
			{
				ModelElement target = targetSerializer.TryCreateInstance(serializationContext, reader, link.Partition);
				if (target != null)
				{
					DomainRoleInfo.SetRolePlayer(link, targetRole.Id, target);
					serializationContext.Directory.GetSerializer(target.GetDomainClass().Id).Read(serializationContext, target, reader);
				}
				return target != null;
			}
			Moniker moniker = targetSerializer.TryCreateMonikerInstance(serializationContext, reader, link.LinkedElements[0], this.relationshipId, link.Partition);
			if (moniker != null)
			{
				DomainRoleInfo.SetRolePlayerMoniker(link, targetRole.Id, moniker);
				SerializationUtilities.Skip(reader);
			}
			return moniker != null;
		}

		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			ElementLink link = (ElementLink)element;
			ModelElement target = link.LinkedElements[1];
			DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(target.GetDomainClass().Id);
			UseCasesXml.Write(serializationContext, writer, this.XmlTagName, rootElementSettings, () => this.WritePropertiesAsAttributes(serializationContext, link, writer), () =>
			{
				if (this.EmbedsTarget)
				{
					targetSerializer.Write(serializationContext, target, writer);
				}
				else
				{
					targetSerializer.WriteMoniker(serializationContext, target, writer, link.LinkedElements[0], this);
				}
			});
		}

		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			UseCasesSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, element.GetDomainClass().Name);
		}

		/// <summary>A name relative to the source's qualifier gets that qualifier in front.</summary>
		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			string key = SimpleMonikerResolver.IsFullyQualified(monikerString) ? monikerString
				: serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id).GetMonikerQualifier(serializationContext.Directory, sourceElement) + "/" + monikerString;
			return new Moniker(new MonikerKey(key, this.relationshipId, domainClassId, store), store);
		}

		/// <summary>The target's qualified name ("/Model/Name"), without the qualifier it shares with the source.</summary>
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

	/// <summary>Subtype to supertype: in short form, the supertype's moniker in the subtype's &lt;SuperTypes&gt;.</summary>
	public class GeneralizationSerializer : UseCasesLinkSerializer
	{
		public GeneralizationSerializer() : base("generalization", Generalization.DomainClassId, (p, r) => new Generalization(p, r)) { }
	}

	/// <summary>
	/// An association, in full form in its source's &lt;AssociationTo&gt;:
	/// &lt;association SourceMultiplicity="1" TargetMultiplicity="*"&gt;&lt;useCaseMoniker Name="/Model/Pay"/&gt;&lt;/association&gt;.
	/// </summary>
	public class AssociationSerializer : UseCasesLinkSerializer
	{
		public AssociationSerializer() : base("association", Association.DomainClassId, (p, r) => new Association(p, r)) { }
		public override bool UsesFullForm { get { return true; } }

		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Association association = (Association)element;
			UseCasesXml.ReadProperty(serializationContext, reader, "SourceMultiplicity", value => association.SourceMultiplicity = value);
			UseCasesXml.ReadProperty(serializationContext, reader, "TargetMultiplicity", value => association.TargetMultiplicity = value);
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			Association association = (Association)element;
			UseCasesXml.WriteProperty(serializationContext, writer, "SourceMultiplicity", association.SourceMultiplicity);
			UseCasesXml.WriteProperty(serializationContext, writer, "TargetMultiplicity", association.TargetMultiplicity);
		}
	}

	/// <summary>The model's comment: in short form the comment itself in &lt;Comments&gt;; in full form &lt;modelHasComments&gt;&lt;comment .../&gt;&lt;/modelHasComments&gt;.</summary>
	public class ModelHasCommentsSerializer : UseCasesLinkSerializer
	{
		public ModelHasCommentsSerializer() : base("modelHasComments", ModelHasComments.DomainClassId, (p, r) => new ModelHasComments(p, r)) { }
		protected override bool EmbedsTarget { get { return true; } }
	}

	/// <summary>Comment to subject: in short form, the subject's moniker in the comment's &lt;Subjects&gt;.</summary>
	public class CommentSubjectsSerializer : UseCasesLinkSerializer
	{
		public CommentSubjectsSerializer() : base("commentSubjects", CommentSubjects.DomainClassId, (p, r) => new CommentSubjects(p, r)) { }
	}
	#endregion

	#region UseCasesXml
	/// <summary>The reading and writing steps the serializers of the model and diagram files above share.</summary>
	internal static class UseCasesXml
	{
		/// <summary>
		/// Reads the children of the element the reader is on, each through readChild; when it reads
		/// none (false), the element the reader is on is reported and skipped. Ends past the element.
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
						UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			SerializationUtilities.Skip(reader);
		}

		/// <summary>An element: its attributes, then the children readElements knows; any other child is reported and skipped.</summary>
		internal static void Read(SerializationContext serializationContext, XmlReader reader, Action readProperties, Action readElements)
		{
			readProperties();
			ReadChildren(serializationContext, reader, () =>
			{
				readElements();
				return false;
			});
		}

		/// <summary>&lt;tag dslVersion="..."&gt; (the version and namespace on a root element only), the attributes, the children unless that failed, and the end tag.</summary>
		internal static void Write(SerializationContext serializationContext, XmlWriter writer, string tag, RootElementSettings rootElementSettings, Action writeProperties, Action writeElements)
		{
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(tag, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(tag);
			}
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}
			writeProperties();
			if (!serializationContext.Result.Failed)
			{
				writeElements();
			}
			writer.WriteEndElement();
		}

		internal static void WriteMoniker(XmlWriter writer, string tag, string attribute, string reference)
		{
			writer.WriteStartElement(tag);
			writer.WriteAttributeString(attribute, reference);
			writer.WriteEndElement();
		}

		/// <summary>A moniker of the given text and class, with the place in the file where it was read.</summary>
		internal static Moniker NewMoniker(SerializationContext serializationContext, XmlReader reader, string key, Guid relationshipId, Guid domainClassId, Store store)
		{
			Moniker moniker = new Moniker(new MonikerKey(key, relationshipId, domainClassId, store), store);
			moniker.Location = serializationContext.Location;
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null)
			{
				moniker.Line = lineInfo.LineNumber;
				moniker.Column = lineInfo.LinePosition;
			}
			return moniker;
		}

		/// <summary>Sets a string property from the attribute, when there is one.</summary>
		internal static void ReadProperty(SerializationContext serializationContext, XmlReader reader, string name, Action<string> set)
		{
			string text = reader.GetAttribute(name);
			if (!serializationContext.Result.Failed && text != null)
			{
				set(SerializationUtilities.UnescapeXmlString(text));
			}
		}

		/// <summary>Writes a string property as an attribute, unless it is "" (its default) and defaults are not written.</summary>
		internal static void WriteProperty(SerializationContext serializationContext, XmlWriter writer, string name, string value)
		{
			if (!serializationContext.Result.Failed && value != null && (value.Length > 0 || serializationContext.WriteOptionalPropertiesWithDefaultValue))
			{
				writer.WriteAttributeString(name, value);
			}
		}

		internal static string IdText(ModelElement element)
		{
			return element.Id.ToString("D", CultureInfo.InvariantCulture);
		}
	}
	#endregion
}
