/*
 * Reads and writes the shapes of the state diagram file. Every serializer here routes element
 * creation through StateDiagramsXml.CreateWithId with a factory that takes the read id, and routes
 * Read and Write through StateDiagramsXml.ReadShape and WriteShape, handing over its own attribute
 * and child-element steps as callbacks. The image-shape and connector bases take a tag and a
 * factory in their constructors, so each concrete subclass supplies only those two values. The
 * root serializer checks dslVersion before it reads anything, and it writes the same version back
 * out.
 */
using System;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.StateDiagrams
{
	// The serializers of the diagram file. A shape is <tag Id="..." absoluteBounds="x, y, w, h"> with
	// the moniker of its subject, a connector's end shapes in <nodes> and the nested shapes in
	// <nestedChildShapes> (read and written by the SDK's shape serializer). A node shape is referenced
	// as <tagMoniker Id="..."/> (its moniker made by its abstract base serializer); the diagram and the
	// connectors are never referenced. Flows and comment links have no moniker: the diagram binds
	// their connectors to the link between the end shapes' subjects.

	#region Diagram
	/// <summary>The root of the diagram file, &lt;stateDiagram dslVersion="1.0.0.0" Id="..."&gt;; its subject, the state graph, is set by the serialization helper.</summary>
	public class StateDiagramSerializer : DiagramSerializer
	{
		/// <summary>
		/// Used both for the check in ReadRootElement and for the RootElementSettings in
		/// WriteRootElement. Changing it makes every file written with the old value report a
		/// version mismatch on load.
		/// </summary>
		private static readonly Version version = new Version(1, 0, 0, 0);

		public override string XmlTagName { get { return "stateDiagram"; } }
		public override string MonikerTagName { get { return string.Empty; } }
		public override string MonikerAttributeName { get { return string.Empty; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// The factory receives the id that CreateWithId works out from the reader, so the new
			// diagram is created under that id.
			return StateDiagramsXml.CreateWithId(serializationContext, reader, id => new StateDiagram(partition, id));
		}

		/// <summary>A dslVersion other than 1.0.0.0 is reported; reading goes on unless that failed the load.</summary>
		public override void ReadRootElement(SerializationContext serializationContext, ModelElement element, XmlReader reader, ISchemaResolver schemaResolver)
		{
			// A missing attribute leaves text null, which skips both checks, so a file without
			// dslVersion is read without any message.
			string text = reader.GetAttribute("dslVersion");
			Version actual = null;
			if (text != null && !Version.TryParse(text, out actual))
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(Version), text);
			}
			else if (text != null && actual != version)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.VersionMismatch(serializationContext, reader, version, actual);
			}
			// Reading goes on after a message unless the result is marked failed, whether by these
			// messages or by anything earlier in the load.
			if (!serializationContext.Result.Failed)
			{
				this.Read(serializationContext, element, reader);
			}
		}

		public override void WriteRootElement(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// Passing the same version constant keeps written files in line with the check made
			// when they are read back.
			this.Write(serializationContext, element, writer, new RootElementSettings { Version = version });
		}

		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// ReadShape drives the reading, and this serializer passes in only its attribute step
			// and child-element step. Every serializer in the file calls the helper the same way,
			// so they all share one layout.
			StateDiagramsXml.ReadShape(serializationContext, reader, () => this.ReadPropertiesFromAttributes(serializationContext, element, reader), () => this.ReadElements(serializationContext, element, reader));
		}

		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Writes under this serializer's own tag, with the root settings passed through, and
			// the property and child steps supplied as callbacks.
			StateDiagramsXml.WriteShape(serializationContext, writer, this.XmlTagName, element, rootElementSettings, () => this.WritePropertiesAsAttributes(serializationContext, element, writer), () => this.WriteElements(serializationContext, element, writer));
		}
	}
	#endregion

	#region Node shapes
	/// <summary>
	/// Serializer of the state geometry shape, which has a fixed tag and is referenced by its Id.
	/// </summary>
	public class StateShapeSerializer : AbstractGeometryShapeSerializer
	{
		public override string XmlTagName { get { return "stateShape"; } }
		public override string MonikerTagName { get { return "stateShapeMoniker"; } }
		/// <summary>
		/// The moniker attribute is the same Id the shape is written with, so a reference to the
		/// shape names its element id.
		/// </summary>
		public override string MonikerAttributeName { get { return "Id"; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return StateDiagramsXml.CreateWithId(serializationContext, reader, id => new StateShape(partition, id));
		}

		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			StateDiagramsXml.ReadShape(serializationContext, reader, () => this.ReadPropertiesFromAttributes(serializationContext, element, reader), () => this.ReadElements(serializationContext, element, reader));
		}

		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			StateDiagramsXml.WriteShape(serializationContext, writer, this.XmlTagName, element, rootElementSettings, () => this.WritePropertiesAsAttributes(serializationContext, element, writer), () => this.WriteElements(serializationContext, element, writer));
		}

		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// The source role player and relSerializer go unused here. A node shape's reference is
			// written as its own id and is not made relative to the source.
			StateDiagramsXml.WriteIdMoniker(writer, this.MonikerTagName, element);
		}
	}

	/// <summary>Base of the serializers of the image shapes without a generated file (start, condition).</summary>
	public abstract class StateDiagramsImageShapeSerializer : AbstractImageShapeSerializer
	{
		/// <summary>
		/// The element tag that the moniker tag is built from, set once per subclass.
		/// </summary>
		private readonly string tag;
		/// <summary>
		/// Builds the concrete shape from the partition and the id read from the file.
		/// </summary>
		private readonly Func<Partition, PropertyAssignment, ShapeElement> createShape;

		protected StateDiagramsImageShapeSerializer(string tag, Func<Partition, PropertyAssignment, ShapeElement> createShape)
		{
			this.tag = tag;
			this.createShape = createShape;
		}

		public override string XmlTagName { get { return this.tag; } }
		/// <summary>
		/// Derived from the element tag, e.g. "startShape" gives "startShapeMoniker".
		/// </summary>
		public override string MonikerTagName { get { return this.tag + "Moniker"; } }
		public override string MonikerAttributeName { get { return "Id"; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Same creation path as the other shapes; only the factory passed by the subclass
			// differs.
			return StateDiagramsXml.CreateWithId(serializationContext, reader, id => this.createShape(partition, id));
		}

		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			StateDiagramsXml.ReadShape(serializationContext, reader, () => this.ReadPropertiesFromAttributes(serializationContext, element, reader), () => this.ReadElements(serializationContext, element, reader));
		}

		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			StateDiagramsXml.WriteShape(serializationContext, writer, this.XmlTagName, element, rootElementSettings, () => this.WritePropertiesAsAttributes(serializationContext, element, writer), () => this.WriteElements(serializationContext, element, writer));
		}

		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Same id-based moniker as StateShapeSerializer, under the tag derived from this
			// serializer's tag.
			StateDiagramsXml.WriteIdMoniker(writer, this.MonikerTagName, element);
		}
	}

	public class StartShapeSerializer : StateDiagramsImageShapeSerializer
	{
		/// <summary>
		/// Start shape: its tag and its factory are all this subclass supplies.
		/// </summary>
		public StartShapeSerializer() : base("startShape", (p, id) => new StartShape(p, id)) { }
	}

	public class ConditionStateShapeSerializer : StateDiagramsImageShapeSerializer
	{
		/// <summary>
		/// Condition state shape: its tag and its factory are all this subclass supplies.
		/// </summary>
		public ConditionStateShapeSerializer() : base("conditionStateShape", (p, id) => new ConditionStateShape(p, id)) { }
	}
	#endregion

	#region Connectors
	/// <summary>Base of the connector serializers: &lt;tag Id="..."&gt;&lt;nodes&gt;from and to shape monikers&lt;/nodes&gt;&lt;/tag&gt;.</summary>
	public abstract class StateDiagramsConnectorSerializer : BinaryLinkShapeSerializer
	{
		/// <summary>
		/// The connector's element tag, given by each subclass.
		/// </summary>
		private readonly string tag;
		/// <summary>
		/// Builds the concrete connector from the partition and the id read from the file.
		/// </summary>
		private readonly Func<Partition, PropertyAssignment, ShapeElement> createConnector;

		protected StateDiagramsConnectorSerializer(string tag, Func<Partition, PropertyAssignment, ShapeElement> createConnector)
		{
			this.tag = tag;
			this.createConnector = createConnector;
		}

		public override string XmlTagName { get { return this.tag; } }
		/// <summary>
		/// Both empty, since connectors are never referenced and no moniker tag or attribute is
		/// needed.
		/// </summary>
		public override string MonikerTagName { get { return string.Empty; } }
		public override string MonikerAttributeName { get { return string.Empty; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Connectors are created by id, the same way as node shapes.
			return StateDiagramsXml.CreateWithId(serializationContext, reader, id => this.createConnector(partition, id));
		}

		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// The end shapes in nodes are read through the inherited ReadElements, which is passed
			// in here as the child step.
			StateDiagramsXml.ReadShape(serializationContext, reader, () => this.ReadPropertiesFromAttributes(serializationContext, element, reader), () => this.ReadElements(serializationContext, element, reader));
		}

		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Written through the same helper as the shapes, so a connector gets the same Id and
			// layout handling.
			StateDiagramsXml.WriteShape(serializationContext, writer, this.XmlTagName, element, rootElementSettings, () => this.WritePropertiesAsAttributes(serializationContext, element, writer), () => this.WriteElements(serializationContext, element, writer));
		}
	}

	public class FlowConnectorSerializer : StateDiagramsConnectorSerializer
	{
		/// <summary>
		/// Connector of a flow, with the flowConnector tag.
		/// </summary>
		public FlowConnectorSerializer() : base("flowConnector", (p, id) => new FlowConnector(p, id)) { }
	}

	public class CommentConnectorSerializer : StateDiagramsConnectorSerializer
	{
		/// <summary>
		/// Connector of a comment link, with the commentConnector tag.
		/// </summary>
		public CommentConnectorSerializer() : base("commentConnector", (p, id) => new CommentConnector(p, id)) { }
	}
	#endregion
}
