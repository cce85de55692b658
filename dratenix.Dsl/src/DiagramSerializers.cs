/*
 * Serializes the diagram file. The diagram's nestedChildShapes element holds one entry per shape
 * or connector. Each entry carries its absolute bounds as an attribute and, as a child, a moniker
 * naming the model element it shows. The shared base reads and writes the bounds and turns the
 * moniker into a PresentationViewsSubject link. Each concrete serializer supplies only its shape
 * class, subject class, tag name and a new instance. The diagram serializer reads only the listed
 * shape classes and writes only shapes that have a subject and a registered serializer.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dratenix.Dsl
{
	#region dratenixShapeSerializer
	/// <summary>
	/// Base of the shape and connector serializers of the diagram file: a shape is written with
	/// its bounds (node shapes) and a reference to its subject, by name for a class
	/// (&lt;persistentObjectMoniker name="/Model/Order"/&gt;), by Id otherwise. The connectors'
	/// ends are not written: the diagram connects them again after a load.
	/// </summary>
	public abstract class dratenixShapeSerializer : dratenixElementSerializer
	{
		/// <summary>The domain class of the elements the shape shows.</summary>
		protected abstract Guid SubjectClassId { get; }

		/// <summary>
		/// Nothing is read for connectors, which are not NodeShapes, nor when the attribute is
		/// missing or the read has already failed.
		/// </summary>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			string text = reader.GetAttribute("absoluteBounds");
			NodeShape shape = element as NodeShape;
			if (shape == null || text == null || serializationContext.Result.Failed)
			{
				return;
			}
			// Each comma-separated part is parsed with the invariant culture, and a part that does
			// not parse becomes NaN so that the check below rejects the whole value. For example,
			// "10,20,3.5,2" gives a rectangle at (10,20) sized 3.5 by 2. "10,20,3.5" has three
			// parts, so it is reported as an ignored value and the shape keeps its current bounds.
			double[] numbers = text.Split(',').Select(n => { double d; return double.TryParse(n, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : double.NaN; }).ToArray();
			if (numbers.Length == 4 && !numbers.Any(double.IsNaN))
			{
				shape.AbsoluteBounds = new RectangleD(numbers[0], numbers[1], numbers[2], numbers[3]);
			}
			else
			{
				dratenixSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "absoluteBounds", typeof(RectangleD), text);
			}
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			NodeShape shape = element as NodeShape;
			if (shape != null)
			{
				// The bounds are written as their ToString text, and the reader above must be able
				// to split that text on commas into exactly four invariant-culture numbers.
				WriteAttribute(serializationContext, writer, "absoluteBounds", shape.AbsoluteBounds.ToString(), new RectangleD().ToString());
			}
		}

		/// <summary>The subject's reference, resolved once the file is read.</summary>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// The subject class's serializer makes the moniker from the reader's current element.
			// When it returns null, no link is created and the reader is not advanced here.
			Moniker moniker = serializationContext.Directory.GetSerializer(this.SubjectClassId).TryCreateMonikerInstance(serializationContext, reader, element, element.Store.DomainDataDirectory.GetDomainClass(typeof(PresentationViewsSubject)).Id, element.Partition);
			if (moniker != null)
			{
				// The link is built with only its presentation end. The subject end is given as a
				// moniker, so the subject need not exist yet when the shape is read.
				ElementLink link = new PresentationViewsSubject(element.Partition, new[] { new RoleAssignment(PresentationViewsSubject.PresentationDomainRoleId, element) }, null);
				DomainRoleInfo.SetRolePlayerMoniker(link, PresentationViewsSubject.SubjectDomainRoleId, moniker);
				// The moniker element has been consumed, so the reader moves past it.
				SerializationUtilities.Skip(reader);
			}
		}

		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// Every element handled here is cast to a presentation element. A shape without a
			// subject writes no moniker, and so gets no subject link when it is read back.
			ModelElement subject = ((PresentationElement)element).ModelElement;
			if (subject != null)
			{
				// The serializer is looked up by the subject's actual class rather than by
				// SubjectClassId, so the tag and qualified name come from that class's own
				// serializer.
				DomainClassXmlSerializer subjectSerializer = serializationContext.Directory.GetSerializer(subject.GetDomainClass().Id);
				writer.WriteStartElement(subjectSerializer.MonikerTagName);
				writer.WriteAttributeString(subjectSerializer.MonikerAttributeName, subjectSerializer.CalculateQualifiedName(serializationContext.Directory, subject));
				writer.WriteEndElement();
			}
		}
	}
	#endregion

	#region Diagram and shape serializers
	/// <summary>The root of the diagram file: its shapes and connectors. Its subject, the model, is set by the helper.</summary>
	public class dratenixDiagramSerializer : dratenixShapeSerializer
	{
		/// <summary>
		/// These are the only classes read back as children of the diagram. A new shape or
		/// connector class must be added here, or its entries are not read.
		/// </summary>
		private static readonly Guid[] shapeClassIds = { PersistentObjectShape.DomainClassId, PersistentRootObjectShape.DomainClassId, CommentBoxShape.DomainClassId, AssociationConnector.DomainClassId, ContainmentConnector.DomainClassId, GeneralizationConnector.DomainClassId, CommentConnector.DomainClassId };
		protected override Guid ClassId { get { return dratenixDiagram.DomainClassId; } }
		protected override Guid SubjectClassId { get { return PersistentObjectModel.DomainClassId; } }
		public override string XmlTagName { get { return "dratenixDiagram"; } }
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return new dratenixDiagram(partition); }

		public override void WriteRootElement(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			this.Write(serializationContext, element, writer, new RootElementSettings { Version = new Version(1, 0, 0, 0) });
		}

		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Only the nestedChildShapes element is handled here; any other child element of the
			// diagram is ignored.
			if (reader.LocalName == "nestedChildShapes")
			{
				// Each shape or connector read is added to the diagram's nested child shapes in
				// file order.
				ReadContainer(serializationContext, reader, element.Partition, e => ((ShapeElement)element).NestedChildShapes.Add((ShapeElement)e), shapeClassIds);
			}
		}

		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// A shape with no subject, or whose class has no serializer in the directory, is left
			// out of the file and is therefore missing after a reload.
			WriteContainer(serializationContext, writer, "nestedChildShapes", ((ShapeElement)element).NestedChildShapes.Where(s => s.ModelElement != null && serializationContext.Directory.GetSerializer(s.GetDomainClass().Id) != null));
		}
	}

	/// <summary>
	/// Each serializer below pairs a shape class with the domain class it presents; the moniker
	/// read under the shape must be one that serializer of the subject class can create.
	/// </summary>
	public class PersistentObjectShapeSerializer : dratenixShapeSerializer
	{
		protected override Guid ClassId { get { return PersistentObjectShape.DomainClassId; } }
		protected override Guid SubjectClassId { get { return PersistentObject.DomainClassId; } }
		public override string XmlTagName { get { return "persistentObjectShape"; } }
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return new PersistentObjectShape(partition); }
	}

	public class PersistentRootObjectShapeSerializer : dratenixShapeSerializer
	{
		protected override Guid ClassId { get { return PersistentRootObjectShape.DomainClassId; } }
		protected override Guid SubjectClassId { get { return PersistentRootObject.DomainClassId; } }
		public override string XmlTagName { get { return "persistentRootObjectShape"; } }
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return new PersistentRootObjectShape(partition); }
	}

	public class CommentBoxShapeSerializer : dratenixShapeSerializer
	{
		protected override Guid ClassId { get { return CommentBoxShape.DomainClassId; } }
		protected override Guid SubjectClassId { get { return Comment.DomainClassId; } }
		public override string XmlTagName { get { return "commentBoxShape"; } }
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return new CommentBoxShape(partition); }
	}

	/// <summary>
	/// A connector's subject is a relationship, so its moniker comes from that relationship's
	/// serializer.
	/// </summary>
	public class AssociationConnectorSerializer : dratenixShapeSerializer
	{
		protected override Guid ClassId { get { return AssociationConnector.DomainClassId; } }
		protected override Guid SubjectClassId { get { return Association.DomainClassId; } }
		public override string XmlTagName { get { return "associationConnector"; } }
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return new AssociationConnector(partition); }
	}

	public class ContainmentConnectorSerializer : dratenixShapeSerializer
	{
		protected override Guid ClassId { get { return ContainmentConnector.DomainClassId; } }
		protected override Guid SubjectClassId { get { return Containment.DomainClassId; } }
		public override string XmlTagName { get { return "containmentConnector"; } }
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return new ContainmentConnector(partition); }
	}

	public class GeneralizationConnectorSerializer : dratenixShapeSerializer
	{
		protected override Guid ClassId { get { return GeneralizationConnector.DomainClassId; } }
		protected override Guid SubjectClassId { get { return Generalization.DomainClassId; } }
		public override string XmlTagName { get { return "generalizationConnector"; } }
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return new GeneralizationConnector(partition); }
	}

	public class CommentConnectorSerializer : dratenixShapeSerializer
	{
		protected override Guid ClassId { get { return CommentConnector.DomainClassId; } }
		/// <summary>
		/// The comment connector presents the link from a comment to a class, not the comment
		/// itself, so the comment box and its connector refer to different subjects.
		/// </summary>
		protected override Guid SubjectClassId { get { return CommentsReferencePersistentObjectBases.DomainClassId; } }
		public override string XmlTagName { get { return "commentConnector"; } }
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return new CommentConnector(partition); }
	}
	#endregion
}
