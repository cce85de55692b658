using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.ActivityDiagram
{
	#region NamedElementSerializer
	/// <summary>
	/// Serializer of NamedElement and base of the part's element serializers: the "name" and
	/// "description" attributes, and what the classes without a generated serializer (StartPoint,
	/// EndPoint, Comment) need: an element is written as &lt;tag name="..."&gt;children&lt;/tag&gt;
	/// and referenced as &lt;tagMoniker name="/Graph/Actor/Element"/&gt;.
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
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			ActivityXml.ReadChildren(serializationContext, reader, () =>
			{
				this.ReadElements(serializationContext, element, reader);
				return false;
			});
		}

		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			NamedElement namedElement = (NamedElement)element;
			ActivityXml.ReadAttribute(serializationContext, reader, "name", value => namedElement.Name = value);
			ActivityXml.ReadAttribute(serializationContext, reader, "description", value => namedElement.Description = value);
		}

		/// <summary>
		/// Creates the element when the reader is on the tag of this class or of a concrete class
		/// derived from it, through the serializer of that class.
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			NamedElementSerializer serializer = this.ForTag(serializationContext, reader, partition, s => s.XmlTagName, true);
			return serializer == null ? null : serializer.CreateInstance(serializationContext, reader, partition);
		}

		/// <summary>Makes a moniker when the reader is on the moniker tag of this class or of a class derived from it.</summary>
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

		/// <summary>
		/// The reference in the moniker attribute, made absolute by the relationship's serializer
		/// and resolved once the whole file is read.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string monikerString = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			if (string.IsNullOrEmpty(monikerString))
			{
				ActivitySerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Moniker moniker = relSerializer != null
				? relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, this.SerializedClassId, monikerString, partition.Store)
				: new Moniker(new MonikerKey(monikerString, relDomainClassId, this.SerializedClassId, partition.Store), partition.Store);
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

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			NamedElement namedElement = (NamedElement)element;
			ActivityXml.WriteAttribute(serializationContext, writer, "name", namedElement.Name);
			ActivityXml.WriteAttribute(serializationContext, writer, "description", namedElement.Description);
		}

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
		/// <summary>The element whose qualified name comes before this element's name, or null.</summary>
		protected virtual ModelElement GetQualifyingParent(ModelElement element)
		{
			return null;
		}

		/// <summary>"/Name" at the top, the parent's qualified name and "/Name" below it (e.g. "/Graph/Actor/Task1").</summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			ModelElement parent = this.GetQualifyingParent(element);
			string parentName = parent == null ? null : directory.GetSerializer(parent.GetDomainClass().Id).CalculateQualifiedName(directory, parent);
			string name = ((NamedElement)element).Name;
			return string.IsNullOrEmpty(parentName) ? "/" + name
				: SimpleMonikerResolver.IsFullyQualified(parentName) ? parentName + "/" + name
				: "/" + parentName + "/" + name;
		}

		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			ModelElement parent = this.GetQualifyingParent(element);
			return parent == null ? string.Empty : directory.GetSerializer(parent.GetDomainClass().Id).GetMonikerQualifier(directory, parent);
		}
		#endregion
	}
	#endregion

	#region Flow elements
	/// <summary>
	/// Serializer of FlowElement: creates a flow element by the tag of its class, and reads and
	/// writes its outgoing flows as &lt;flowTo&gt;&lt;flow guard="..."&gt;&lt;taskMoniker name="/G/A/T"/&gt;&lt;/flow&gt;&lt;/flowTo&gt;.
	/// A flow element is named through its Actor.
	/// </summary>
	public class FlowElementSerializer : NamedElementSerializer
	{
		protected override Guid SerializedClassId { get { return FlowElement.DomainClassId; } }

		protected override ModelElement GetQualifyingParent(ModelElement element)
		{
			return ((FlowElement)element).Actor;
		}

		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
			if (ActivityXml.IsOn(serializationContext, reader, "flowTo"))
			{
				FlowElement source = (FlowElement)element;
				DomainClassXmlSerializer flowSerializer = serializationContext.Directory.GetSerializer(Flow.DomainClassId);
				ActivityXml.ReadChildren(serializationContext, reader, () =>
				{
					Flow flow = flowSerializer.TryCreateInstance(serializationContext, reader, source.Partition) as Flow;
					if (flow != null)
					{
						DomainRoleInfo.SetRolePlayer(flow, Flow.FlowFromDomainRoleId, source);
						serializationContext.Directory.GetSerializer(flow.GetDomainClass().Id).Read(serializationContext, flow, reader);
					}
					return flow != null;
				});
			}
		}

		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
			ActivityXml.WriteContainer(serializationContext, writer, "flowTo", Flow.GetLinksToFlowTo((FlowElement)element),
				flow => serializationContext.Directory.GetSerializer(flow.GetDomainClass().Id).Write(serializationContext, flow, writer));
		}
	}

	public class StartPointSerializer : FlowElementSerializer
	{
		protected override Guid SerializedClassId { get { return StartPoint.DomainClassId; } }
		public override string XmlTagName { get { return "startPoint"; } }
		public override string MonikerTagName { get { return "startPointMoniker"; } }
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return new StartPoint(partition); }
	}

	public class EndPointSerializer : FlowElementSerializer
	{
		protected override Guid SerializedClassId { get { return EndPoint.DomainClassId; } }
		public override string XmlTagName { get { return "endPoint"; } }
		public override string MonikerTagName { get { return "endPointMoniker"; } }
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return new EndPoint(partition); }
	}
	#endregion

	#region CommentSerializer
	/// <summary>
	/// A comment, named through its FlowGraph, with the flow elements it is about as monikers:
	/// &lt;comment name="Comment1" description="..."&gt;&lt;subjects&gt;&lt;taskMoniker name="/G/A/T"/&gt;&lt;/subjects&gt;&lt;/comment&gt;.
	/// </summary>
	public class CommentSerializer : NamedElementSerializer
	{
		protected override Guid SerializedClassId { get { return Comment.DomainClassId; } }
		public override string XmlTagName { get { return "comment"; } }
		public override string MonikerTagName { get { return "commentMoniker"; } }
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return new Comment(partition); }

		protected override ModelElement GetQualifyingParent(ModelElement element)
		{
			return ((Comment)element).FlowGraph;
		}

		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (ActivityXml.IsOn(serializationContext, reader, "subjects"))
			{
				Comment comment = (Comment)element;
				DomainClassXmlSerializer subjectSerializer = serializationContext.Directory.GetSerializer(FlowElement.DomainClassId);
				ActivityXml.ReadChildren(serializationContext, reader, () =>
				{
					Moniker subject = subjectSerializer.TryCreateMonikerInstance(serializationContext, reader, comment, CommentReferencesSubjects.DomainClassId, comment.Partition);
					if (subject != null)
					{
						new CommentReferencesSubjects(comment.Partition, new RoleAssignment(CommentReferencesSubjects.CommentDomainRoleId, comment), new RoleAssignment(CommentReferencesSubjects.SubjectDomainRoleId, subject));
						SerializationUtilities.Skip(reader);
					}
					return subject != null;
				});
			}
		}

		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			Comment comment = (Comment)element;
			DomainRelationshipXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(CommentReferencesSubjects.DomainClassId) as DomainRelationshipXmlSerializer;
			ActivityXml.WriteContainer(serializationContext, writer, "subjects", comment.Subjects,
				subject => serializationContext.Directory.GetSerializer(subject.GetDomainClass().Id).WriteMoniker(serializationContext, subject, writer, comment, linkSerializer));
		}
	}
	#endregion

	#region Link serializers
	/// <summary>
	/// Base of the link serializers written in full form inside their source's element:
	/// &lt;tag attributes&gt;target&lt;/tag&gt;, the target as a moniker, or for an embedding as
	/// the element itself. The reader of the source sets the source role player.
	/// </summary>
	public abstract class ActivityLinkSerializer : DomainRelationshipXmlSerializer
	{
		/// <summary>The domain relationship this serializer is registered for.</summary>
		protected abstract Guid SerializedClassId { get; }
		protected abstract ElementLink CreateLink(Partition partition, RoleAssignment[] roleAssignments);
		/// <summary>True when the target is written in full inside the link (an embedding).</summary>
		protected virtual bool EmbedsTarget { get { return false; } }

		// A link is never referenced.
		public override string MonikerTagName { get { return string.Empty; } }
		public override string MonikerAttributeName { get { return string.Empty; } }

		/// <summary>A link with both roles still to be set: the source by the caller, the target by Read.</summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			DomainRelationshipInfo relationship = (DomainRelationshipInfo)partition.DomainDataDirectory.GetDomainClass(this.SerializedClassId);
			return this.CreateLink(partition, relationship.DomainRoles.Select(role => RoleAssignment.CreatePlaceholderRoleAssignment(role.Id)).ToArray());
		}

		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ElementLink link = (ElementLink)element;
			this.ReadPropertiesFromAttributes(serializationContext, link, reader);
			bool targetRead = false;
			ActivityXml.ReadChildren(serializationContext, reader, () => !targetRead && (targetRead = this.ReadTargetRolePlayer(serializationContext, link, reader)));
			if (!targetRead && !serializationContext.Result.Failed)
			{
				ActivitySerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, link.GetDomainClass().Name);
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
			Moniker moniker = targetSerializer.TryCreateMonikerInstance(serializationContext, reader, link.LinkedElements[0], this.SerializedClassId, link.Partition);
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
			writer.WriteStartElement(this.XmlTagName);
			this.WritePropertiesAsAttributes(serializationContext, link, writer);
			if (this.EmbedsTarget)
			{
				targetSerializer.Write(serializationContext, target, writer);
			}
			else
			{
				targetSerializer.WriteMoniker(serializationContext, target, writer, link.LinkedElements[0], this);
			}
			writer.WriteEndElement();
		}

		/// <summary>A name relative to the source's qualifier gets that qualifier in front.</summary>
		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			string key = SimpleMonikerResolver.IsFullyQualified(monikerString) || sourceElement == null ? monikerString
				: serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id).GetMonikerQualifier(serializationContext.Directory, sourceElement) + "/" + monikerString;
			return new Moniker(new MonikerKey(key, this.SerializedClassId, domainClassId, store), store);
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

	/// <summary>A flow, written inside its source's &lt;flowTo&gt; with its guard and its target as a moniker.</summary>
	public class FlowSerializer : ActivityLinkSerializer
	{
		protected override Guid SerializedClassId { get { return Flow.DomainClassId; } }
		public override string XmlTagName { get { return "flow"; } }
		protected override ElementLink CreateLink(Partition partition, RoleAssignment[] roleAssignments) { return new Flow(partition, roleAssignments); }

		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ActivityXml.ReadAttribute(serializationContext, reader, "guard", value => ((Flow)element).Guard = value);
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			ActivityXml.WriteAttribute(serializationContext, writer, "guard", ((Flow)element).Guard);
		}
	}

	/// <summary>
	/// Comment to flow element. The comment writes its links in short form (the subjects'
	/// monikers); this serializer makes and writes those monikers.
	/// </summary>
	public class CommentReferencesSubjectsSerializer : ActivityLinkSerializer
	{
		protected override Guid SerializedClassId { get { return CommentReferencesSubjects.DomainClassId; } }
		public override string XmlTagName { get { return "commentReferencesSubjects"; } }
		protected override ElementLink CreateLink(Partition partition, RoleAssignment[] roleAssignments) { return new CommentReferencesSubjects(partition, roleAssignments); }
	}

	/// <summary>
	/// Flow graph to actor. The graph writes its actors in short form; this reads the long form
	/// &lt;flowGraphHasActors&gt;&lt;actor .../&gt;&lt;/flowGraphHasActors&gt;.
	/// </summary>
	public class FlowGraphHasActorsSerializer : ActivityLinkSerializer
	{
		protected override Guid SerializedClassId { get { return FlowGraphHasActors.DomainClassId; } }
		public override string XmlTagName { get { return "flowGraphHasActors"; } }
		protected override bool EmbedsTarget { get { return true; } }
		protected override ElementLink CreateLink(Partition partition, RoleAssignment[] roleAssignments) { return new FlowGraphHasActors(partition, roleAssignments); }
	}
	#endregion

	#region ActivityXml
	/// <summary>The reading and writing steps the element and link serializers above share.</summary>
	internal static class ActivityXml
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
						ActivitySerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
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

		/// <summary>Writes a container element with each item through writeItem; nothing when there are none.</summary>
		internal static void WriteContainer<T>(SerializationContext serializationContext, XmlWriter writer, string tag, IEnumerable<T> items, Action<T> writeItem)
		{
			List<T> list = items.ToList();
			if (serializationContext.Result.Failed || list.Count == 0)
			{
				return;
			}
			writer.WriteStartElement(tag);
			foreach (T item in list.TakeWhile(i => !serializationContext.Result.Failed))
			{
				writeItem(item);
			}
			writer.WriteEndElement();
		}
	}
	#endregion
}
