/*
 * Reads and writes the diagram file's shapes and connectors as XML elements named by a per-class
 * tag, each identified by its Guid Id. A shared base class does all the reading and writing; each
 * concrete serializer supplies only its tag, its domain class Id and a factory that builds the
 * shape with a given Id. On reading, CreateInstance makes the shape with the Id from the file,
 * then Read takes its attributes and nested elements. References come back as monikers keyed by
 * the same Guid text that CalculateQualifiedName and WriteMoniker produce, so both must keep the
 * "D" format. The root serializer also checks dslVersion before reading and stamps it when
 * writing.
 */
using System;
using System.Globalization;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.ClassDiagrams
{
	#region ClassDiagramsShapeSerializer
	/// <summary>
	/// Base of the serializers of the diagram file: a shape is &lt;tag Id="..." absoluteBounds="x, y, w, h"&gt;
	/// with the moniker of its subject, the monikers of a connector's end shapes and the nested shapes
	/// (read and written by the SDK's shape serializer), and is referenced as &lt;tagMoniker Id="..."/&gt;.
	/// </summary>
	public abstract class ClassDiagramsShapeSerializer : ShapeElementSerializer
	{
		/// <summary>
		/// Element tag; the reference tag is this with "Moniker" appended, e.g. classShape and
		/// classShapeMoniker.
		/// </summary>
		private readonly string tag;
		/// <summary>
		/// Domain class given to every moniker this serializer reads, so a reference resolves only
		/// against shapes of this class.
		/// </summary>
		private readonly Guid shapeClassId;
		/// <summary>
		/// Builds the shape in the partition from the Id assignment made by CreateInstance, so a
		/// loaded shape keeps the Id it had in the file.
		/// </summary>
		private readonly Func<Partition, PropertyAssignment, ShapeElement> createShape;

		protected ClassDiagramsShapeSerializer(string tag, Guid shapeClassId, Func<Partition, PropertyAssignment, ShapeElement> createShape)
		{
			this.tag = tag;
			this.shapeClassId = shapeClassId;
			this.createShape = createShape;
		}

		public override string XmlTagName { get { return this.tag; } }
		public override string MonikerTagName { get { return this.tag + "Moniker"; } }
		public override string MonikerAttributeName { get { return "Id"; } }
		public override bool SerializesId { get { return true; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// A fresh Id is used when the Id attribute is missing: TryReadId reports that but
			// still returns true. Only a malformed Guid returns false, and then no shape is made.
			Guid id = Guid.NewGuid();
			return ClassDiagramsXml.TryReadId(serializationContext, reader, "Id", true, ref id)
				? this.createShape(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, id))
				: null;
		}

		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// The callback returns false, so whatever child ReadElements stops at is reported as
			// unexpected and skipped; ReadElements is then called again for the children after it.
			ClassDiagramsXml.ReadChildren(serializationContext, reader, () =>
			{
				this.ReadElements(serializationContext, element, reader);
				return false;
			});
		}

		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Unlike an element Id, a missing or malformed moniker Id yields no moniker at all.
			Guid id = Guid.Empty;
			// The parsed Guid is written back out in "D" form, so the key matches
			// CalculateQualifiedName's text whatever Guid spelling the file used, e.g. braces or
			// upper case.
			return ClassDiagramsXml.TryReadId(serializationContext, reader, this.MonikerAttributeName, false, ref id)
				? ClassDiagramsXml.NewMoniker(serializationContext, reader, id.ToString("D", CultureInfo.InvariantCulture), relDomainClassId, this.shapeClassId, partition.Store)
				: null;
		}

		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			writer.WriteStartElement(this.XmlTagName);
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}
			writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.InvariantCulture));
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Child elements are not written once an attribute write has failed the result.
			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			writer.WriteStartElement(this.MonikerTagName);
			// Writes the same Guid text that CreateMonikerInstance uses as the key when reading it
			// back.
			writer.WriteAttributeString(this.MonikerAttributeName, this.CalculateQualifiedName(serializationContext.Directory, element));
			writer.WriteEndElement();
		}

		/// <summary>A shape is named by its Id.</summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			// Invariant culture and the "D" format keep the text the same on every machine.
			return element.Id.ToString("D", CultureInfo.InvariantCulture);
		}
	}
	#endregion

	#region Diagram
	/// <summary>The root of the diagram file, &lt;classDiagramsDiagram dslVersion="1.0.0.0" ...&gt;; its subject, the model root, is set by the serialization helper.</summary>
	public class ClassDiagramsDiagramSerializer : ClassDiagramsShapeSerializer
	{
		/// <summary>
		/// The only file version accepted without a mismatch report, and the one every written file
		/// gets.
		/// </summary>
		private static readonly Version version = new Version(1, 0, 0, 0);

		public ClassDiagramsDiagramSerializer() : base("classDiagramsDiagram", ClassDiagramsDiagram.DomainClassId, (p, id) => new ClassDiagramsDiagram(p, id)) { }

		public override void ReadRootElement(SerializationContext serializationContext, ModelElement element, XmlReader reader, ISchemaResolver schemaResolver)
		{
			// A file without dslVersion is read as it is. An unparsable value is reported once,
			// and the else keeps it from also being compared as a mismatch.
			string text = reader.GetAttribute("dslVersion");
			Version actual = null;
			if (text != null && !Version.TryParse(text, out actual))
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(Version), text);
			}
			else if (text != null && actual != version)
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.VersionMismatch(serializationContext, reader, version, actual);
			}
			// Reading stops here if one of the reports above has failed the result.
			if (!serializationContext.Result.Failed)
			{
				this.Read(serializationContext, element, reader);
			}
		}

		public override void WriteRootElement(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// Writing the root always stamps this version, whatever version the file was read
			// with.
			this.Write(serializationContext, element, writer, new RootElementSettings { Version = version });
		}
	}
	#endregion

	#region Shapes
	/// <summary>
	/// Each shape serializer only binds its tag, domain class and factory; reading, writing and
	/// referencing all come from the base class.
	/// </summary>
	public class ClassShapeSerializer : ClassDiagramsShapeSerializer
	{
		public ClassShapeSerializer() : base("classShape", ClassShape.DomainClassId, (p, id) => new ClassShape(p, id)) { }
	}

	public class InterfaceShapeSerializer : ClassDiagramsShapeSerializer
	{
		public InterfaceShapeSerializer() : base("interfaceShape", InterfaceShape.DomainClassId, (p, id) => new InterfaceShape(p, id)) { }
	}

	public class CommentBoxShapeSerializer : ClassDiagramsShapeSerializer
	{
		public CommentBoxShapeSerializer() : base("commentBoxShape", CommentBoxShape.DomainClassId, (p, id) => new CommentBoxShape(p, id)) { }
	}

	public class MultipleAssociationShapeSerializer : ClassDiagramsShapeSerializer
	{
		public MultipleAssociationShapeSerializer() : base("multipleAssociationShape", MultipleAssociationShape.DomainClassId, (p, id) => new MultipleAssociationShape(p, id)) { }
	}
	#endregion

	#region Connectors
	/// <summary>
	/// The connectors: a subject written by Id (associations, roles and generalizations) comes back
	/// by its moniker; the others' subjects (implementations, association-class and comment links)
	/// have no moniker, and the diagram binds such a connector to the link between its end shapes.
	/// </summary>
	public class AssociationConnectorSerializer : ClassDiagramsShapeSerializer
	{
		/// <summary>
		/// Changing a tag here changes both the element name that is written and the name
		/// recognised when reading, so files written with the old name no longer match.
		/// </summary>
		public AssociationConnectorSerializer() : base("associationConnector", AssociationConnector.DomainClassId, (p, id) => new AssociationConnector(p, id)) { }
	}

	public class MultipleAssociationRoleConnectorSerializer : ClassDiagramsShapeSerializer
	{
		public MultipleAssociationRoleConnectorSerializer() : base("multipleAssociationRoleConnector", MultipleAssociationRoleConnector.DomainClassId, (p, id) => new MultipleAssociationRoleConnector(p, id)) { }
	}

	public class AssociationClassConnectorSerializer : ClassDiagramsShapeSerializer
	{
		public AssociationClassConnectorSerializer() : base("associationClassConnector", AssociationClassConnector.DomainClassId, (p, id) => new AssociationClassConnector(p, id)) { }
	}

	public class GeneralizationConnectorSerializer : ClassDiagramsShapeSerializer
	{
		public GeneralizationConnectorSerializer() : base("generalizationConnector", GeneralizationConnector.DomainClassId, (p, id) => new GeneralizationConnector(p, id)) { }
	}

	public class ImplementationConnectorSerializer : ClassDiagramsShapeSerializer
	{
		public ImplementationConnectorSerializer() : base("implementationConnector", ImplementationConnector.DomainClassId, (p, id) => new ImplementationConnector(p, id)) { }
	}

	public class CommentConnectorSerializer : ClassDiagramsShapeSerializer
	{
		public CommentConnectorSerializer() : base("commentConnector", CommentConnector.DomainClassId, (p, id) => new CommentConnector(p, id)) { }
	}
	#endregion
}
