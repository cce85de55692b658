using System;
using System.Globalization;
using System.Linq;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.StateDiagrams
{
	#region NamedElementSerializer
	/// <summary>
	/// Serializer of the abstract NamedElement and base of StateGraphSerializer and
	/// FlowElementSerializer: the "name" and "description" attributes. NamedElement has no tag of its
	/// own; its classes' serializers create their elements and monikers.
	/// </summary>
	public class NamedElementSerializer : DomainClassXmlSerializer
	{
		public override string XmlTagName { get { return string.Empty; } }
		public override string MonikerTagName { get { return string.Empty; } }
		public override string MonikerAttributeName { get { return string.Empty; } }

		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			NamedElement namedElement = (NamedElement)element;
			StateDiagramsXml.ReadAttribute(serializationContext, reader, "name", value => namedElement.Name = value);
			StateDiagramsXml.ReadAttribute(serializationContext, reader, "description", value => namedElement.Description = value);
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			NamedElement namedElement = (NamedElement)element;
			StateDiagramsXml.WriteAttribute(serializationContext, writer, "name", namedElement.Name);
			StateDiagramsXml.WriteAttribute(serializationContext, writer, "description", namedElement.Description);
		}
	}
	#endregion

	#region CommentSerializer
	/// <summary>
	/// A comment, in the graph's &lt;comments&gt;, with its text and the flow elements it is about:
	/// &lt;comment Id="..." text="..."&gt;&lt;subjects&gt;&lt;stateMoniker name="/G/Idle"/&gt;&lt;/subjects&gt;&lt;/comment&gt;.
	/// A comment has no name: its comment box shape names it as &lt;commentMoniker Id="..."/&gt;.
	/// </summary>
	public class CommentSerializer : DomainClassXmlSerializer
	{
		public override string XmlTagName { get { return "comment"; } }
		public override string MonikerTagName { get { return "commentMoniker"; } }
		public override string MonikerAttributeName { get { return "Id"; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return StateDiagramsXml.CreateWithId(serializationContext, reader, id => new Comment(partition, id));
		}

		/// <summary>The text, then the subjects, each a flow element's moniker; anything else is reported and skipped.</summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Comment comment = (Comment)element;
			DomainClassXmlSerializer subjectSerializer = serializationContext.Directory.GetSerializer(FlowElement.DomainClassId);
			StateDiagramsXml.ReadAttribute(serializationContext, reader, "text", value => comment.Text = value);
			StateDiagramsXml.ReadChildren(serializationContext, reader, () => reader.LocalName == "subjects" && StateDiagramsXml.ReadChildren(serializationContext, reader, () =>
			{
				Moniker subject = subjectSerializer.TryCreateMonikerInstance(serializationContext, reader, comment, CommentReferencesSubjects.DomainClassId, comment.Partition);
				if (subject != null)
				{
					new CommentReferencesSubjects(comment.Partition, new RoleAssignment(CommentReferencesSubjects.CommentDomainRoleId, comment), new RoleAssignment(CommentReferencesSubjects.SubjectDomainRoleId, subject));
					SerializationUtilities.Skip(reader);
				}
				return subject != null;
			}));
		}

		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Comment comment = (Comment)element;
			DomainRelationshipXmlSerializer linkSerializer = (DomainRelationshipXmlSerializer)serializationContext.Directory.GetSerializer(CommentReferencesSubjects.DomainClassId);
			StateDiagramsXml.WriteElement(writer, this.XmlTagName, comment, rootElementSettings, () =>
			{
				StateDiagramsXml.WriteAttribute(serializationContext, writer, "text", comment.Text);
				if (serializationContext.Result.Failed || comment.Subjects.Count == 0)
				{
					return;
				}
				writer.WriteStartElement("subjects");
				foreach (FlowElement subject in comment.Subjects.TakeWhile(s => !serializationContext.Result.Failed))
				{
					serializationContext.Directory.GetSerializer(subject.GetDomainClass().Id).WriteMoniker(serializationContext, subject, writer, comment, linkSerializer);
				}
				writer.WriteEndElement();
			});
		}

		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			return StateDiagramsXml.CreateIdMoniker(serializationContext, reader, this.MonikerAttributeName, relDomainClassId, Comment.DomainClassId, partition.Store);
		}

		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			StateDiagramsXml.WriteIdMoniker(writer, this.MonikerTagName, element);
		}

		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			return StateDiagramsXml.IdText(element);
		}
	}
	#endregion

	#region CommentReferencesSubjectsSerializer
	/// <summary>
	/// Comment to flow element. The comment writes its links in short form, as its subjects'
	/// monikers; this serializer turns a subject into the moniker's text and back.
	/// </summary>
	public class CommentReferencesSubjectsSerializer : DomainRelationshipXmlSerializer
	{
		public override string XmlTagName { get { return "commentReferencesSubjects"; } }
		public override string MonikerTagName { get { return string.Empty; } }
		public override string MonikerAttributeName { get { return string.Empty; } }

		/// <summary>A name relative to the comment's qualifier gets that qualifier in front.</summary>
		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			string key = SimpleMonikerResolver.IsFullyQualified(monikerString) ? monikerString
				: serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id).GetMonikerQualifier(serializationContext.Directory, sourceElement) + "/" + monikerString;
			return new Moniker(new MonikerKey(key, CommentReferencesSubjects.DomainClassId, domainClassId, store), store);
		}

		/// <summary>The subject's qualified name ("/Graph/Element").</summary>
		public override string SerializeReference(SerializationContext serializationContext, ModelElement sourceElement, ModelElement targetElement)
		{
			return serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id).CalculateQualifiedName(serializationContext.Directory, targetElement);
		}
	}
	#endregion

	#region StateDiagramsXml
	/// <summary>The reading and writing steps the serializers of the model and diagram files share.</summary>
	internal static class StateDiagramsXml
	{
		/// <summary>
		/// Reads the children of the element the reader is on, each through readChild; when it reads
		/// none (false), the element the reader is on is reported and skipped. Ends past the element.
		/// </summary>
		internal static bool ReadChildren(SerializationContext serializationContext, XmlReader reader, Func<bool> readChild)
		{
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					if (!readChild() && !serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			SerializationUtilities.Skip(reader);
			return true;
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

		internal static string IdText(ModelElement element)
		{
			return element.Id.ToString("D", CultureInfo.InvariantCulture);
		}

		/// <summary>An element with the Id read from the "Id" attribute; a missing Id is reported and a new one used, a malformed one is reported (null).</summary>
		internal static ModelElement CreateWithId(SerializationContext serializationContext, XmlReader reader, Func<PropertyAssignment, ModelElement> create)
		{
			string text = reader.GetAttribute("Id");
			Guid id = Guid.NewGuid();
			if (string.IsNullOrEmpty(text))
			{
				StateDiagramsSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
			}
			else if (!Guid.TryParse(text, out id))
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), text);
				return null;
			}
			return create(new PropertyAssignment(ElementFactory.IdPropertyAssignment, id));
		}

		/// <summary>A moniker of the Id in the attribute, resolved once the file is read; a missing or malformed Id is reported (null).</summary>
		internal static Moniker CreateIdMoniker(SerializationContext serializationContext, XmlReader reader, string attribute, Guid relDomainClassId, Guid domainClassId, Store store)
		{
			string text = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(attribute));
			Guid id;
			if (string.IsNullOrEmpty(text))
			{
				StateDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, attribute);
				return null;
			}
			if (!Guid.TryParse(text, out id))
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, attribute, typeof(Guid), text);
				return null;
			}
			Moniker moniker = new Moniker(new MonikerKey(id.ToString("D", CultureInfo.InvariantCulture), relDomainClassId, domainClassId, store), store);
			moniker.Location = serializationContext.Location;
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null)
			{
				moniker.Line = lineInfo.LineNumber;
				moniker.Column = lineInfo.LinePosition;
			}
			return moniker;
		}

		internal static void WriteIdMoniker(XmlWriter writer, string tag, ModelElement element)
		{
			writer.WriteStartElement(tag);
			writer.WriteAttributeString("Id", IdText(element));
			writer.WriteEndElement();
		}

		/// <summary>&lt;tag dslVersion="..." Id="..."&gt; (the version on a root element only), the content, and the end tag.</summary>
		internal static void WriteElement(XmlWriter writer, string tag, ModelElement element, RootElementSettings rootElementSettings, Action writeContent)
		{
			writer.WriteStartElement(tag);
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}
			writer.WriteAttributeString("Id", IdText(element));
			writeContent();
			writer.WriteEndElement();
		}

		/// <summary>A shape of the diagram file: its attributes, then the children they know; any other child is reported and skipped.</summary>
		internal static void ReadShape(SerializationContext serializationContext, XmlReader reader, Action readProperties, Action readElements)
		{
			readProperties();
			ReadChildren(serializationContext, reader, () =>
			{
				readElements();
				return false;
			});
		}

		internal static void WriteShape(SerializationContext serializationContext, XmlWriter writer, string tag, ModelElement element, RootElementSettings rootElementSettings, Action writeProperties, Action writeElements)
		{
			WriteElement(writer, tag, element, rootElementSettings, () =>
			{
				writeProperties();
				if (!serializationContext.Result.Failed)
				{
					writeElements();
				}
			});
		}
	}
	#endregion
}
