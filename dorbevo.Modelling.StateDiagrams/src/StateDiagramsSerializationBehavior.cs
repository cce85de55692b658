/*
 * Two cooperating pieces drive XML persistence of the state-diagram model. A singleton behavior
 * supplies a fixed table that maps each domain class id to its serializer type. A moniker resolver
 * holds a DomainXmlSerializerDirectory and, for each element, looks up the serializer of its
 * domain class. That serializer then decides whether the element can be referenced and what
 * qualified name it gets. Both properties build their value on first get and cache it in static
 * fields, so later reads return the same object.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// The serializers of the state-diagram domain model: one per domain class, relationship,
	/// diagram, shape and connector, registered under the class's id.
	/// </summary>
	public sealed class StateDiagramsSerializationBehavior : DomainXmlSerializationBehavior
	{
		/// <summary>
		/// Static, so every read of Instance returns one object for the whole process once it has
		/// been set.
		/// </summary>
		private static StateDiagramsSerializationBehavior instance;

		/// <summary>
		/// The singleton behavior, created on first access.
		/// </summary>
		public static StateDiagramsSerializationBehavior Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new StateDiagramsSerializationBehavior();
				}
				return instance;
			}
		}

		/// <summary>
		/// Private, so code outside the class can reach the behavior only through Instance.
		/// </summary>
		private StateDiagramsSerializationBehavior()
		{
		}

		/// <summary>
		/// Static cache shared by all reads of AllSerializers; null only until the first get fills
		/// it.
		/// </summary>
		private static ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> serializerTypes;

		/// <summary>
		/// Every serializer of the model and diagram files; built once.
		/// </summary>
		public override ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> AllSerializers
		{
			get
			{
				if (serializerTypes == null)
				{
					// Twenty-five entries, each pairing a DomainClassId with the serializer type
					// for that class; AsReadOnly wraps the list so callers cannot add or remove
					// entries from the cached table.
					serializerTypes = new List<DomainXmlSerializerDirectoryEntry>
					{
						new DomainXmlSerializerDirectoryEntry(NamedElement.DomainClassId, typeof(NamedElementSerializer)),
						new DomainXmlSerializerDirectoryEntry(StateGraph.DomainClassId, typeof(StateGraphSerializer)),
						new DomainXmlSerializerDirectoryEntry(FlowElement.DomainClassId, typeof(FlowElementSerializer)),
						new DomainXmlSerializerDirectoryEntry(State.DomainClassId, typeof(StateSerializer)),
						new DomainXmlSerializerDirectoryEntry(StartPoint.DomainClassId, typeof(StartPointSerializer)),
						new DomainXmlSerializerDirectoryEntry(EndPoint.DomainClassId, typeof(EndPointSerializer)),
						new DomainXmlSerializerDirectoryEntry(Synchronization.DomainClassId, typeof(SynchronizationSerializer)),
						new DomainXmlSerializerDirectoryEntry(Comment.DomainClassId, typeof(CommentSerializer)),
						new DomainXmlSerializerDirectoryEntry(ConditionState.DomainClassId, typeof(ConditionStateSerializer)),
						new DomainXmlSerializerDirectoryEntry(Flow.DomainClassId, typeof(FlowSerializer)),
						new DomainXmlSerializerDirectoryEntry(StateGraphHasComments.DomainClassId, typeof(StateGraphHasCommentsSerializer)),
						new DomainXmlSerializerDirectoryEntry(CommentReferencesSubjects.DomainClassId, typeof(CommentReferencesSubjectsSerializer)),
						new DomainXmlSerializerDirectoryEntry(StateGraphHasFlowElements.DomainClassId, typeof(StateGraphHasFlowElementsSerializer)),
						new DomainXmlSerializerDirectoryEntry(StateContainsFlowElements.DomainClassId, typeof(StateContainsFlowElementsSerializer)),
						new DomainXmlSerializerDirectoryEntry(StateDiagram.DomainClassId, typeof(StateDiagramSerializer)),
						new DomainXmlSerializerDirectoryEntry(CommentConnector.DomainClassId, typeof(CommentConnectorSerializer)),
						new DomainXmlSerializerDirectoryEntry(FlowConnector.DomainClassId, typeof(FlowConnectorSerializer)),
						new DomainXmlSerializerDirectoryEntry(StateShape.DomainClassId, typeof(StateShapeSerializer)),
						new DomainXmlSerializerDirectoryEntry(CommentBoxShape.DomainClassId, typeof(CommentBoxShapeSerializer)),
						new DomainXmlSerializerDirectoryEntry(SyncBarShape.DomainClassId, typeof(SyncBarShapeSerializer)),
						new DomainXmlSerializerDirectoryEntry(AbstractGeometryShape.DomainClassId, typeof(AbstractGeometryShapeSerializer)),
						new DomainXmlSerializerDirectoryEntry(EndShape.DomainClassId, typeof(EndShapeSerializer)),
						new DomainXmlSerializerDirectoryEntry(StartShape.DomainClassId, typeof(StartShapeSerializer)),
						new DomainXmlSerializerDirectoryEntry(AbstractImageShape.DomainClassId, typeof(AbstractImageShapeSerializer)),
						new DomainXmlSerializerDirectoryEntry(ConditionStateShape.DomainClassId, typeof(ConditionStateShapeSerializer)),
					}.AsReadOnly();
				}
				// Every call after the first returns this same cached collection without
				// rebuilding it.
				return serializerTypes;
			}
		}
	}

	/// <summary>
	/// Knows the elements of a state graph by the qualified names their serializers give
	/// ("/Graph/Element"); shapes and connectors by their Id.
	/// </summary>
	public class StateDiagramsSerializationBehaviorMonikerResolver : SimpleMonikerResolver
	{
		/// <summary>
		/// The resolver's only source of serializers; both overrides look one up by domain class
		/// id.
		/// </summary>
		private readonly DomainXmlSerializerDirectory directory;

		public StateDiagramsSerializationBehaviorMonikerResolver(Store store, DomainXmlSerializerDirectory directory)
			: base(store)
		{
			// Rejecting null here lets both overrides use the directory without checking it again.
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			this.directory = directory;
		}

		/// <summary>
		/// Only classes whose serializer has a moniker tag can be referenced.
		/// </summary>
		protected override bool CanBeMonikerized(DomainClassInfo domainClassInfo)
		{
			DomainClassXmlSerializer serializer = this.directory.GetSerializer(domainClassInfo.Id);
			// False both when the class has no serializer and when its serializer has a null or
			// empty MonikerTagName, so such elements are never given monikers.
			return serializer != null && !String.IsNullOrEmpty(serializer.MonikerTagName);
		}

		/// <summary>
		/// The element's own serializer names it.
		/// </summary>
		protected override string CalculateQualifiedName(ModelElement element)
		{
			// GetDomainClass gives the element's most derived domain class, so a State is named by
			// StateSerializer rather than by the FlowElement or NamedElement serializers.
			DomainClassXmlSerializer serializer = this.directory.GetSerializer(element.GetDomainClass().Id);
			// An element whose class has no serializer gets an empty name instead of an exception.
			return serializer == null ? String.Empty : serializer.CalculateQualifiedName(this.directory, element);
		}
	}
}
