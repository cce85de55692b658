using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.ClassDiagrams
{
	#region ModelTypeSerializer
	/// <summary>
	/// Serializer of the abstract ModelType and base of the serializers of its classes (ModelClass,
	/// ModelInterface, MultipleAssociation). ModelType has no tag of its own: an element or a
	/// reference is created by the tag of a class derived from it, through that class's serializer.
	/// </summary>
	public class ModelTypeSerializer : NamedElementSerializer
	{
		/// <summary>The domain class this serializer is registered for.</summary>
		protected virtual Guid SerializedClassId { get { return ModelType.DomainClassId; } }

		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			ModelTypeSerializer serializer = this.ForTag(serializationContext, reader, partition, s => s.XmlTagName, true);
			return serializer == null ? null : serializer.CreateInstance(serializationContext, reader, partition);
		}

		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			ModelTypeSerializer serializer = this.ForTag(serializationContext, reader, partition, s => s.MonikerTagName, false);
			return serializer == null ? null : serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
		}

		/// <summary>The serializer of this class or of a class derived from it whose tag the reader is on, or null.</summary>
		private ModelTypeSerializer ForTag(SerializationContext serializationContext, XmlReader reader, Partition partition, Func<ModelTypeSerializer, string> tag, bool concreteOnly)
		{
			if (serializationContext.Result.Failed || reader.EOF || reader.NodeType != XmlNodeType.Element)
			{
				return null;
			}
			DomainClassInfo domainClass = partition.DomainDataDirectory.GetDomainClass(this.SerializedClassId);
			return new[] { domainClass }.Concat(domainClass.AllDescendants)
				.Where(c => !concreteOnly || !c.ImplementationClass.IsAbstract)
				.Select(c => serializationContext.Directory.GetSerializer(c.Id) as ModelTypeSerializer)
				.FirstOrDefault(s => s != null && !string.IsNullOrEmpty(tag(s)) && tag(s) == reader.LocalName);
		}
	}
	#endregion

	#region MultipleAssociationSerializer
	/// <summary>
	/// An n-ary association, written in the model root's "Types" with its roles in full form and its
	/// association class as a reference:
	/// &lt;MultipleAssociation Name="..."&gt;&lt;Types&gt;&lt;MultipleAssociationRole Id="..." RoleName="..."&gt;&lt;ModelClassMoniker Name="/Root/C"/&gt;&lt;/MultipleAssociationRole&gt;&lt;/Types&gt;
	/// &lt;AssociationClass&gt;&lt;ModelClassMoniker Name="/Root/D"/&gt;&lt;/AssociationClass&gt;&lt;/MultipleAssociation&gt;.
	/// </summary>
	public class MultipleAssociationSerializer : ModelTypeSerializer
	{
		protected override Guid SerializedClassId { get { return MultipleAssociation.DomainClassId; } }
		public override string XmlTagName { get { return "MultipleAssociation"; } }
		public override string MonikerTagName { get { return "MultipleAssociationMoniker"; } }
		public override string MonikerAttributeName { get { return "Name"; } }
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return new MultipleAssociation(partition); }

		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			ClassDiagramsXml.ReadChildren(serializationContext, reader, () =>
			{
				this.ReadElements(serializationContext, element, reader);
				return false;
			});
		}

		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				switch (reader.LocalName)
				{
					case "Types":
						ClassDiagramsXml.ReadLinks(serializationContext, reader, element, MultipleAssociationRole.DomainClassId);
						continue;
					case "AssociationClass":
						ClassDiagramsXml.ReadLinks(serializationContext, reader, element, AssociationClassRelationship.DomainClassId);
						continue;
				}
				return;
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
			MultipleAssociation association = (MultipleAssociation)element;
			ClassDiagramsXml.WriteLinks(serializationContext, writer, "Types", MultipleAssociationRole.GetLinksToTypes(association));
			AssociationClassRelationship associationClass = AssociationClassRelationship.GetLinkToAssociationClass(association);
			ClassDiagramsXml.WriteLinks(serializationContext, writer, "AssociationClass", associationClass == null ? new ElementLink[0] : new ElementLink[] { associationClass });
		}

		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element));
			writer.WriteEndElement();
		}
	}
	#endregion

	#region Link serializers
	/// <summary>
	/// Base of the part's link serializers that have no generated file. A link is read and written
	/// inside its source's element, which sets the source role player: in full form as
	/// &lt;tag Id="..." properties&gt;target&lt;/tag&gt; with the target as a moniker or, for an
	/// embedding, the target element itself; in short form the source writes only the target's
	/// moniker, which this serializer makes relative to the source and reads back.
	/// A link with an Id is referenced as &lt;tagMoniker Id="..."/&gt; (its connector's subject).
	/// </summary>
	public abstract class ClassDiagramsLinkSerializer : DomainRelationshipXmlSerializer
	{
		private readonly string tag;
		private readonly Guid relationshipId;
		private readonly Func<Partition, RoleAssignment[], PropertyAssignment[], ElementLink> createLink;

		protected ClassDiagramsLinkSerializer(string tag, Guid relationshipId, Func<Partition, RoleAssignment[], PropertyAssignment[], ElementLink> createLink)
		{
			this.tag = tag;
			this.relationshipId = relationshipId;
			this.createLink = createLink;
		}

		/// <summary>True when the target is written in full inside the link (an embedding).</summary>
		protected virtual bool EmbedsTarget { get { return false; } }
		public override string XmlTagName { get { return this.tag; } }
		public override string MonikerTagName { get { return this.SerializesId ? this.tag + "Moniker" : string.Empty; } }
		public override string MonikerAttributeName { get { return this.SerializesId ? "Id" : string.Empty; } }

		/// <summary>A new link of this relationship between the given role players (placeholders or monikers).</summary>
		internal ElementLink CreateLink(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
		{
			return this.createLink(partition, roleAssignments, propertyAssignments);
		}

		#region Read
		/// <summary>A link with both roles still to be set: the source by the caller, the target by Read.</summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Guid id = Guid.NewGuid();
			if (this.SerializesId && !ClassDiagramsXml.TryReadId(serializationContext, reader, "Id", true, ref id))
			{
				return null;
			}
			DomainRelationshipInfo relationship = (DomainRelationshipInfo)partition.DomainDataDirectory.GetDomainClass(this.relationshipId);
			return this.CreateLink(partition, relationship.DomainRoles.Select(role => RoleAssignment.CreatePlaceholderRoleAssignment(role.Id)).ToArray(),
				new[] { new PropertyAssignment(ElementFactory.IdPropertyAssignment, id) });
		}

		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ElementLink link = (ElementLink)element;
			this.ReadPropertiesFromAttributes(serializationContext, link, reader);
			bool targetRead = false;
			ClassDiagramsXml.ReadChildren(serializationContext, reader, () => !targetRead && (targetRead = this.ReadTargetRolePlayer(serializationContext, link, reader)));
			if (!targetRead && !serializationContext.Result.Failed)
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, this.XmlTagName);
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

		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			Guid id = Guid.Empty;
			return ClassDiagramsXml.TryReadId(serializationContext, reader, this.MonikerAttributeName, false, ref id)
				? ClassDiagramsXml.NewMoniker(serializationContext, reader, id.ToString("D", CultureInfo.InvariantCulture), relDomainClassId, this.relationshipId, partition.Store)
				: null;
		}
		#endregion

		#region Write
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			ElementLink link = (ElementLink)element;
			ModelElement target = link.LinkedElements[1];
			DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(target.GetDomainClass().Id);
			writer.WriteStartElement(this.XmlTagName);
			if (this.SerializesId)
			{
				writer.WriteAttributeString("Id", link.Id.ToString("D", CultureInfo.InvariantCulture));
			}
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

		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			if (!this.SerializesId)
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, this.XmlTagName);
				return;
			}
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, this.CalculateQualifiedName(serializationContext.Directory, element));
			writer.WriteEndElement();
		}
		#endregion

		#region References
		/// <summary>A link is named by its Id.</summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			return this.SerializesId ? element.Id.ToString("D", CultureInfo.InvariantCulture) : string.Empty;
		}

		/// <summary>A name relative to the source's qualifier gets that qualifier in front.</summary>
		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			string key = SimpleMonikerResolver.IsFullyQualified(monikerString) ? monikerString
				: serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id).GetMonikerQualifier(serializationContext.Directory, sourceElement) + "/" + monikerString;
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
		#endregion
	}

	/// <summary>
	/// Superclass to subclass, written in full form inside the superclass's "Subtacls" (as
	/// ModelClassSerializer reads and writes them):
	/// &lt;Generalization Id="..." Discriminator="..."&gt;&lt;ModelClassMoniker Name="/Root/Sub"/&gt;&lt;/Generalization&gt;.
	/// </summary>
	public class GeneralizationSerializer : ClassDiagramsLinkSerializer
	{
		public GeneralizationSerializer() : base("Generalization", Generalization.DomainClassId, (p, r, a) => new Generalization(p, r, a)) { }
		public override bool SerializesId { get { return true; } }
		public override bool UsesFullForm { get { return true; } }

		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ClassDiagramsXml.ReadProperty<string>(serializationContext, reader, "Discriminator", value => ((Generalization)element).Discriminator = value);
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			ClassDiagramsXml.WriteProperty(serializationContext, writer, "Discriminator", ((Generalization)element).Discriminator, string.Empty);
		}
	}

	/// <summary>
	/// An n-ary association to one of its classes, in full form inside the association's "Types":
	/// &lt;MultipleAssociationRole Id="..." Multiplicity="One" RoleName="..."&gt;&lt;ModelClassMoniker Name="/Root/C"/&gt;&lt;/MultipleAssociationRole&gt;.
	/// </summary>
	public class MultipleAssociationRoleSerializer : ClassDiagramsLinkSerializer
	{
		public MultipleAssociationRoleSerializer() : base("MultipleAssociationRole", MultipleAssociationRole.DomainClassId, (p, r, a) => new MultipleAssociationRole(p, r, a)) { }
		public override bool SerializesId { get { return true; } }
		public override bool UsesFullForm { get { return true; } }

		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			MultipleAssociationRole role = (MultipleAssociationRole)element;
			ClassDiagramsXml.ReadProperty<Multiplicity>(serializationContext, reader, "Multiplicity", value => role.Multiplicity = value);
			ClassDiagramsXml.ReadProperty<string>(serializationContext, reader, "RoleName", value => role.RoleName = value);
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			MultipleAssociationRole role = (MultipleAssociationRole)element;
			ClassDiagramsXml.WriteProperty(serializationContext, writer, "Multiplicity", role.Multiplicity, "ZeroMany");
			ClassDiagramsXml.WriteProperty(serializationContext, writer, "RoleName", role.RoleName, string.Empty);
		}
	}

	/// <summary>An n-ary association to its association class: in short form, the class's moniker in the association's "AssociationClass".</summary>
	public class AssociationClassRelationshipSerializer : ClassDiagramsLinkSerializer
	{
		public AssociationClassRelationshipSerializer() : base("AssociationClassRelationship", AssociationClassRelationship.DomainClassId, (p, r, a) => new AssociationClassRelationship(p, r, a)) { }
	}

	/// <summary>A class's attribute: in short form the attribute itself in the class's "Attributes"; in full form &lt;ClassHasAttributes&gt;&lt;ModelAttribute .../&gt;&lt;/ClassHasAttributes&gt;.</summary>
	public class ClassHasAttributesSerializer : ClassDiagramsLinkSerializer
	{
		public ClassHasAttributesSerializer() : base("ClassHasAttributes", ClassHasAttributes.DomainClassId, (p, r, a) => new ClassHasAttributes(p, r, a)) { }
		protected override bool EmbedsTarget { get { return true; } }
	}

	/// <summary>A class's operation: in short form the operation itself in the class's "Operations"; in full form &lt;ClassHasOperations&gt;&lt;ClassOperation .../&gt;&lt;/ClassHasOperations&gt;.</summary>
	public class ClassHasOperationsSerializer : ClassDiagramsLinkSerializer
	{
		public ClassHasOperationsSerializer() : base("ClassHasOperations", ClassHasOperations.DomainClassId, (p, r, a) => new ClassHasOperations(p, r, a)) { }
		protected override bool EmbedsTarget { get { return true; } }
	}
	#endregion

	#region ClassDiagramsXml
	/// <summary>The reading and writing steps the serializers above and the diagram's serializers share.</summary>
	internal static class ClassDiagramsXml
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
						ClassDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Reads the links of a relationship from the source's container element: a link in full form
		/// through the relationship's serializer, or in short form the target's moniker.
		/// </summary>
		internal static void ReadLinks(SerializationContext serializationContext, XmlReader reader, ModelElement source, Guid relationshipId)
		{
			DomainRelationshipInfo relationship = (DomainRelationshipInfo)source.Store.DomainDataDirectory.GetDomainClass(relationshipId);
			ClassDiagramsLinkSerializer linkSerializer = (ClassDiagramsLinkSerializer)serializationContext.Directory.GetSerializer(relationshipId);
			DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(relationship.DomainRoles[1].RolePlayer.Id);
			ReadChildren(serializationContext, reader, () =>
			{
				ElementLink link = linkSerializer.TryCreateInstance(serializationContext, reader, source.Partition) as ElementLink;
				if (link != null)
				{
					DomainRoleInfo.SetRolePlayer(link, relationship.DomainRoles[0].Id, source);
					serializationContext.Directory.GetSerializer(link.GetDomainClass().Id).Read(serializationContext, link, reader);
					return true;
				}
				Moniker target = targetSerializer.TryCreateMonikerInstance(serializationContext, reader, source, relationshipId, source.Partition);
				if (target != null)
				{
					linkSerializer.CreateLink(source.Partition, new[] { new RoleAssignment(relationship.DomainRoles[0].Id, source), new RoleAssignment(relationship.DomainRoles[1].Id, target) }, new PropertyAssignment[0]);
					SerializationUtilities.Skip(reader);
				}
				return target != null;
			});
		}

		/// <summary>Writes the links in a container element, each in full form or as its target's moniker; nothing when there are none.</summary>
		internal static void WriteLinks(SerializationContext serializationContext, XmlWriter writer, string tag, IEnumerable<ElementLink> links)
		{
			List<ElementLink> list = links.ToList();
			if (serializationContext.Result.Failed || list.Count == 0)
			{
				return;
			}
			writer.WriteStartElement(tag);
			foreach (ElementLink link in list.TakeWhile(l => !serializationContext.Result.Failed))
			{
				DomainRelationshipXmlSerializer linkSerializer = (DomainRelationshipXmlSerializer)serializationContext.Directory.GetSerializer(link.GetDomainClass().Id);
				ModelElement target = link.LinkedElements[1];
				if (linkSerializer.UsesFullForm)
				{
					linkSerializer.Write(serializationContext, link, writer);
				}
				else
				{
					serializationContext.Directory.GetSerializer(target.GetDomainClass().Id).WriteMoniker(serializationContext, target, writer, link.LinkedElements[0], linkSerializer);
				}
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Reads a Guid attribute into id; false when there is none to use. A missing element Id is
		/// reported and id (a new one) is kept; a missing moniker or a malformed Guid is reported.
		/// </summary>
		internal static bool TryReadId(SerializationContext serializationContext, XmlReader reader, string attribute, bool isElementId, ref Guid id)
		{
			string text = reader.GetAttribute(attribute);
			if (string.IsNullOrEmpty(text))
			{
				if (isElementId)
				{
					ClassDiagramsSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
				}
				else
				{
					ClassDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, attribute);
				}
				return isElementId;
			}
			try
			{
				id = new Guid(SerializationUtilities.UnescapeXmlString(text));
				return true;
			}
			catch (FormatException)
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, attribute, typeof(Guid), text);
				return false;
			}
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

		/// <summary>Sets a property from the attribute, when there is one; a value that does not parse is reported and ignored.</summary>
		internal static void ReadProperty<T>(SerializationContext serializationContext, XmlReader reader, string name, Action<T> set)
		{
			string text = reader.GetAttribute(name);
			T value;
			if (serializationContext.Result.Failed || text == null)
			{
				return;
			}
			if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(text), out value))
			{
				set(value);
			}
			else
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, name, typeof(T), text);
			}
		}

		/// <summary>Writes a property as an attribute, unless it has its default text and defaults are not written.</summary>
		internal static void WriteProperty<T>(SerializationContext serializationContext, XmlWriter writer, string name, T value, string defaultText)
		{
			string text = SerializationUtilities.GetString(serializationContext, value);
			if (!serializationContext.Result.Failed && text != null && (serializationContext.WriteOptionalPropertiesWithDefaultValue || text != defaultText))
			{
				writer.WriteAttributeString(name, text);
			}
		}
	}
	#endregion
}
