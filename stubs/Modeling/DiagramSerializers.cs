// Stand-in for the modelling SDK's serialization of the design surface, written from the callers in the activity designer (002): the base
// serializers of diagrams, node, image and swimlane shapes and connectors (bounds, subject, nested shapes and connector ends), the design
// surface's serialization behavior and moniker resolver, the moniker resolver's hooks, and the validation message observers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace Microsoft.VisualStudio.Modeling
{
	public partial class RootElementSettings
	{
		public string SchemaTargetNamespace { get; set; }
	}

	public partial class SimpleMonikerResolver
	{
		public bool IsDisposed { get; private set; }
		protected virtual void OnMonikerResolvedToDuplicateLink(SerializationResult serializationResult, Moniker moniker) { }
		protected virtual void OnAmbiguousMoniker(SerializationContext context, string moniker, ModelElement element1, ModelElement element2) { }
		protected virtual string UnresolvedMonikerExceptionMessage { get { return "Unresolved moniker."; } }
	}
}

namespace Microsoft.VisualStudio.Modeling.Validation
{
	/// <summary>Told of each message a validation run of the controllers it observes adds.</summary>
	public class ValidationMessageObserver
	{
		protected virtual void OnValidationMessageAdded(ValidationMessage addedMessage) { }
		internal void Notify(ValidationMessage message) { OnValidationMessageAdded(message); }
	}

	public partial class ValidationController
	{
		private readonly List<ValidationMessageObserver> observers = new List<ValidationMessageObserver>();
		public void AddObserver(ValidationMessageObserver observer) { observers.Add(observer); }
		public void RemoveObserver(ValidationMessageObserver observer) { observers.Remove(observer); }
		private void Notify(ValidationMessage message) { foreach (ValidationMessageObserver o in observers.ToList()) o.Notify(message); }

		/// <summary>Validates the elements of the partition's store.</summary>
		public bool Validate(Partition partition, ValidationCategories categories) { return Validate(partition.Store, categories); }
	}
}

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	/// <summary>The design surface's links serialize no content of their own: their serializer turns references into monikers by qualified name.</summary>
	public sealed class DesignSurfaceLinkSerializer : DomainRelationshipXmlSerializer
	{
		public override string XmlTagName { get { return string.Empty; } }
		public override string MonikerTagName { get { return string.Empty; } }
		public override string MonikerAttributeName { get { return string.Empty; } }

		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			return new Moniker(new MonikerKey(monikerString, Guid.Empty, domainClassId, store), store);
		}

		public override string SerializeReference(SerializationContext serializationContext, ModelElement sourceElement, ModelElement targetElement)
		{
			return serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id).CalculateQualifiedName(serializationContext.Directory, targetElement);
		}
	}

	public sealed class CoreDesignSurfaceSerializationBehavior : DomainXmlSerializationBehavior
	{
		private CoreDesignSurfaceSerializationBehavior() { }
		public static readonly CoreDesignSurfaceSerializationBehavior Instance = new CoreDesignSurfaceSerializationBehavior();

		public override ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> AllSerializers
		{
			get
			{
				return new[] { typeof(PresentationViewsSubject), typeof(ParentShapeContainsNestedChildShapes), typeof(LinkConnectsFromNode), typeof(LinkConnectsToNode) }
					.Select(t => new DomainXmlSerializerDirectoryEntry(DomainDataDirectory.IdOf(t), typeof(DesignSurfaceLinkSerializer))).ToList().AsReadOnly();
			}
		}
	}

	/// <summary>Resolves monikers of the design surface's classes by the qualified names their serializers give.</summary>
	public class CoreDesignSurfaceSerializationBehaviorMonikerResolver : SimpleMonikerResolver
	{
		private readonly DomainXmlSerializerDirectory directory;
		public CoreDesignSurfaceSerializationBehaviorMonikerResolver(Store store, DomainXmlSerializerDirectory directory) : base(store) { this.directory = directory; }

		protected override bool CanBeMonikerized(DomainClassInfo domainClassInfo)
		{
			DomainClassXmlSerializer serializer = directory.GetSerializer(domainClassInfo.Id);
			return serializer != null && !string.IsNullOrEmpty(serializer.MonikerTagName);
		}

		protected override string CalculateQualifiedName(ModelElement element) { return directory.GetSerializer(element.GetDomainClass().Id).CalculateQualifiedName(directory, element); }
	}

	/// <summary>
	/// What the shape serializers share. A shape is written as its tag with its bounds (node shapes), then the moniker of its subject
	/// (written by the subject's serializer), the monikers of its end shapes in a "nodes" element (connectors) and its nested shapes in a
	/// "nestedChildShapes" element. Read back, the subject and the ends are monikers resolved when the load transaction commits.
	/// </summary>
	public abstract class ShapeElementSerializer : DomainClassXmlSerializer
	{
		private const string BoundsAttribute = "absoluteBounds", NodesElement = "nodes", NestedElement = "nestedChildShapes";

		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			NodeShape node = element as NodeShape;
			string bounds = reader.GetAttribute(BoundsAttribute);
			if (node == null || bounds == null) return;
			double[] v = bounds.Split(',').Select(x => { double d; return double.TryParse(x.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : double.NaN; }).ToArray();
			if (v.Length == 4 && !v.Any(double.IsNaN)) node.AbsoluteBounds = new RectangleD(v[0], v[1], v[2], v[3]);
			else SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, "Bounds '" + bounds + "' of " + XmlTagName + " are not four numbers.", reader as IXmlLineInfo);
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			NodeShape node = element as NodeShape;
			if (node != null) writer.WriteAttributeString(BoundsAttribute, node.AbsoluteBounds.ToString());
		}

		/// <summary>Reads the children it knows (subject moniker, end shapes, nested shapes) and stops on any other element.</summary>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ShapeElement shape = (ShapeElement)element;
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				if (reader.LocalName == NestedElement) ReadList(serializationContext, reader, () => ReadNestedShape(serializationContext, shape, reader));
				else if (reader.LocalName == NodesElement && shape is BinaryLinkShape)
				{
					List<Guid> roles = new List<Guid> { LinkConnectsFromNode.LinkDomainRoleId, LinkConnectsToNode.LinkDomainRoleId };
					ReadList(serializationContext, reader, () => roles.Count > 0 && ReadReference(serializationContext, shape, reader, roles[0], r => roles.RemoveAt(0)));
				}
				else if (!ReadReference(serializationContext, shape, reader, PresentationViewsSubject.PresentationDomainRoleId, r => { })) return;
			}
		}

		/// <summary>Reads the children of a list element with the given reader of one child; a child it does not take is reported and skipped.</summary>
		private static void ReadList(SerializationContext serializationContext, XmlReader reader, Func<bool> readChild)
		{
			if (reader.IsEmptyElement) { SerializationUtilities.Skip(reader); return; }
			SerializationUtilities.SkipToFirstChild(reader);
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				if (!readChild())
				{
					SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, "Unexpected element " + reader.LocalName + ".", reader as IXmlLineInfo);
					SerializationUtilities.Skip(reader);
				}
			SerializationUtilities.Skip(reader);
		}

		private static bool ReadNestedShape(SerializationContext serializationContext, ShapeElement parent, XmlReader reader)
		{
			DomainXmlSerializerDirectory directory = serializationContext.Directory;
			DomainClassXmlSerializer serializer = directory.Serializers.FirstOrDefault(s => s is ShapeElementSerializer && s.XmlTagName == reader.LocalName);
			ShapeElement child = serializer == null ? null : serializer.TryCreateInstance(serializationContext, reader, parent.Partition) as ShapeElement;
			if (child == null) return false;
			parent.NestedChildShapes.Add(child);
			directory.GetSerializer(child.GetDomainClass().Id).Read(serializationContext, child, reader);
			return true;
		}

		/// <summary>
		/// Reads a moniker by the serializer whose moniker tag the element has into a new link of the given role of the shape (the
		/// subject's, or an end's) to be resolved later; false when no serializer knows the tag.
		/// </summary>
		private static bool ReadReference(SerializationContext serializationContext, ShapeElement shape, XmlReader reader, Guid shapeRoleId, Action<Moniker> done)
		{
			DomainRoleInfo role = shape.Store.DomainDataDirectory.GetDomainRole(shapeRoleId);
			DomainClassXmlSerializer serializer = serializationContext.Directory.Serializers.FirstOrDefault(s => !string.IsNullOrEmpty(s.MonikerTagName) && s.MonikerTagName == reader.LocalName);
			if (serializer == null) return false;
			Moniker moniker = serializer.TryCreateMonikerInstance(serializationContext, reader, shape, role.DomainRelationship.Id, shape.Partition);
			if (moniker != null)
			{
				shape.Store.ElementFactory.CreateElementLink(shape.Partition, role.DomainRelationship.Id,
					new[] { new RoleAssignment(role.Id, shape), new RoleAssignment(role.OppositeDomainRole.Id, moniker) }, new PropertyAssignment[0]);
				done(moniker);
			}
			SerializationUtilities.Skip(reader);
			return true;
		}

		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			ShapeElement shape = (ShapeElement)element;
			DomainXmlSerializerDirectory directory = serializationContext.Directory;
			if (!(shape is Diagram)) WriteReference(serializationContext, writer, shape, shape.ModelElement, typeof(PresentationViewsSubject));
			BinaryLinkShape connector = shape as BinaryLinkShape;
			if (connector != null)
			{
				writer.WriteStartElement(NodesElement);
				WriteReference(serializationContext, writer, shape, connector.FromShape, typeof(LinkConnectsFromNode));
				WriteReference(serializationContext, writer, shape, connector.ToShape, typeof(LinkConnectsToNode));
				writer.WriteEndElement();
			}
			List<ShapeElement> children = shape.NestedChildShapes.Where(c => directory.GetSerializer(c.GetDomainClass().Id) is ShapeElementSerializer).ToList();
			if (children.Count == 0) return;
			writer.WriteStartElement(NestedElement);
			foreach (ShapeElement child in children) directory.GetSerializer(child.GetDomainClass().Id).Write(serializationContext, child, writer);
			writer.WriteEndElement();
		}

		private static void WriteReference(SerializationContext serializationContext, XmlWriter writer, ShapeElement shape, ModelElement target, Type relationship)
		{
			DomainXmlSerializerDirectory directory = serializationContext.Directory;
			DomainClassXmlSerializer serializer = target == null ? null : directory.GetSerializer(target.GetDomainClass().Id);
			if (serializer != null && !string.IsNullOrEmpty(serializer.MonikerTagName))
				serializer.WriteMoniker(serializationContext, target, writer, shape, (DomainRelationshipXmlSerializer)directory.GetSerializer(DomainDataDirectory.IdOf(relationship)));
		}
	}

	public abstract class NodeShapeSerializer : ShapeElementSerializer { }
	public abstract class ImageShapeSerializer : NodeShapeSerializer { }
	public abstract class SwimlaneShapeSerializer : NodeShapeSerializer { }
	public abstract class DiagramSerializer : NodeShapeSerializer { }
	public abstract class BinaryLinkShapeSerializer : ShapeElementSerializer { }
}
