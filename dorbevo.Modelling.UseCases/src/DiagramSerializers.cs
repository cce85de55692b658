using System;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.UseCases
{
	#region UseCasesShapeSerializer
	/// <summary>
	/// Base of the serializers of the diagram file without a generated file: a shape is
	/// &lt;tag Id="..." absoluteBounds="x, y, w, h"&gt; with the moniker of its subject, a connector's
	/// end shapes in &lt;nodes&gt; and the nested shapes in &lt;nestedChildShapes&gt; (read and written
	/// by the SDK's shape serializer). A node shape is referenced, like the use case shape, as
	/// &lt;tagMoniker Id="..."/&gt;; the diagram and the connectors are not referenced: links have no
	/// moniker, and the diagram binds a connector to the link between its end shapes' subjects.
	/// </summary>
	public abstract class UseCasesShapeSerializer : ShapeElementSerializer
	{
		private readonly string tag;
		private readonly Guid shapeClassId;
		private readonly bool referenced;
		private readonly Func<Partition, PropertyAssignment, ShapeElement> createShape;

		protected UseCasesShapeSerializer(string tag, Guid shapeClassId, bool referenced, Func<Partition, PropertyAssignment, ShapeElement> createShape)
		{
			this.tag = tag;
			this.shapeClassId = shapeClassId;
			this.referenced = referenced;
			this.createShape = createShape;
		}

		public override string XmlTagName { get { return this.tag; } }
		public override string MonikerTagName { get { return this.referenced ? this.tag + "Moniker" : string.Empty; } }
		public override string MonikerAttributeName { get { return this.referenced ? "Id" : string.Empty; } }

		/// <summary>A shape with the Id of the "Id" attribute; a missing Id is reported and a new one used, a malformed one is reported (null).</summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			string text = reader.GetAttribute("Id");
			Guid id = Guid.NewGuid();
			if (string.IsNullOrEmpty(text))
			{
				UseCasesSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
			}
			else if (!Guid.TryParse(text, out id))
			{
				UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), text);
				return null;
			}
			return this.createShape(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, id));
		}

		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			UseCasesXml.Read(serializationContext, reader, () => this.ReadPropertiesFromAttributes(serializationContext, element, reader), () => this.ReadElements(serializationContext, element, reader));
		}

		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			UseCasesXml.Write(serializationContext, writer, this.XmlTagName, rootElementSettings, () =>
			{
				writer.WriteAttributeString("Id", UseCasesXml.IdText(element));
				this.WritePropertiesAsAttributes(serializationContext, element, writer);
			}, () => this.WriteElements(serializationContext, element, writer));
		}

		/// <summary>A moniker of the shape's Id, resolved once the file is read; a missing or malformed Id is reported (null).</summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string text = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			Guid id;
			if (string.IsNullOrEmpty(text))
			{
				UseCasesSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			if (!Guid.TryParse(text, out id))
			{
				UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), text);
				return null;
			}
			return UseCasesXml.NewMoniker(serializationContext, reader, id.ToString("D"), relDomainClassId, this.shapeClassId, partition.Store);
		}

		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			UseCasesXml.WriteMoniker(writer, this.MonikerTagName, this.MonikerAttributeName, UseCasesXml.IdText(element));
		}

		/// <summary>A shape is named by its Id.</summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			return UseCasesXml.IdText(element);
		}
	}
	#endregion

	#region UseCaseDiagramSerializer
	/// <summary>The root of the diagram file, &lt;useCaseDiagram dslVersion="1.0.0.0" Id="..."&gt;; its subject, the model, is set by the serialization helper.</summary>
	public class UseCaseDiagramSerializer : UseCasesShapeSerializer
	{
		private static readonly Version version = new Version(1, 0, 0, 0);

		public UseCaseDiagramSerializer() : base("useCaseDiagram", UseCaseDiagram.DomainClassId, false, (p, id) => new UseCaseDiagram(p, id)) { }

		/// <summary>A dslVersion other than 1.0.0.0 is reported; reading goes on unless that failed the load.</summary>
		public override void ReadRootElement(SerializationContext serializationContext, ModelElement element, XmlReader reader, ISchemaResolver schemaResolver)
		{
			string text = reader.GetAttribute("dslVersion");
			Version actual = null;
			if (text != null && !Version.TryParse(text, out actual))
			{
				UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(Version), text);
			}
			else if (text != null && actual != version)
			{
				UseCasesSerializationBehaviorSerializationMessages.VersionMismatch(serializationContext, reader, version, actual);
			}
			if (!serializationContext.Result.Failed)
			{
				this.Read(serializationContext, element, reader);
			}
		}

		public override void WriteRootElement(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			this.Write(serializationContext, element, writer, new RootElementSettings { Version = version });
		}
	}
	#endregion

	#region Shapes and connectors
	public class ActorShapeSerializer : UseCasesShapeSerializer
	{
		public ActorShapeSerializer() : base("actorShape", ActorShape.DomainClassId, true, (p, id) => new ActorShape(p, id)) { }
	}

	public class CommentBoxShapeSerializer : UseCasesShapeSerializer
	{
		public CommentBoxShapeSerializer() : base("commentBoxShape", CommentBoxShape.DomainClassId, true, (p, id) => new CommentBoxShape(p, id)) { }
	}

	public class AssociationConnectorSerializer : UseCasesShapeSerializer
	{
		public AssociationConnectorSerializer() : base("associationConnector", AssociationConnector.DomainClassId, false, (p, id) => new AssociationConnector(p, id)) { }
	}

	public class ExtendLinkSerializer : UseCasesShapeSerializer
	{
		public ExtendLinkSerializer() : base("extendLink", ExtendLink.DomainClassId, false, (p, id) => new ExtendLink(p, id)) { }
	}

	public class CommentConnectorSerializer : UseCasesShapeSerializer
	{
		public CommentConnectorSerializer() : base("commentConnector", CommentConnector.DomainClassId, false, (p, id) => new CommentConnector(p, id)) { }
	}
	#endregion
}
