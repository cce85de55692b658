/*
 * Builds, on first use, one list pairing each domain class of the UseCases model with the
 * serializer type that handles it, and caches it in a static field. The 23 built-in entries come
 * first, followed by any entries a derived behaviour supplies through CustomSerializerTypes. Later
 * reads reuse the cached list and wrap it as read-only.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Resources;
using Microsoft.VisualStudio.Modeling;
using dorbevo.Modelling.UseCases;

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// The Serialization behavior of domain classes and relationships defined in the UseCases Domain Model
	/// </summary>
	public abstract class UseCasesSerializationBehaviorBase : DomainXmlSerializationBehavior
	{
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		protected UseCasesSerializationBehaviorBase()
			: base()
		{
		}
		#endregion // Constructor
		#region AllSerializers property
		/// <summary>
		/// Static, so every instance of this behaviour and of any derived class shares one list; it
		/// stays null until AllSerializers is first read.
		/// </summary>
		private static List<DomainXmlSerializerDirectoryEntry> serializerTypes;
		
		/// <summary>
		/// Gets the list of Serializers in this module.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		protected virtual System.Collections.ObjectModel.ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> CustomSerializerTypes { [DebuggerStepThrough] get { return null; } }
		/// <summary>
		/// Because the list is cached in a static field, CustomSerializerTypes is consulted only on
		/// the first read; different custom entries returned on later reads are never added.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public override System.Collections.ObjectModel.ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> AllSerializers
		{
			get
			{
				if (serializerTypes == null)
				{
					System.Collections.ObjectModel.ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> customSerializers = CustomSerializerTypes;
					// A null custom collection counts as zero, so nothing is appended at the end.
					int customSerializersLen = customSerializers != null ? customSerializers.Count : 0;
					// The capacity is the 23 built-in entries below plus the custom count; for
					// example, 2 custom entries give 25, so the list never has to grow while it is
					// filled.
					serializerTypes = new List<DomainXmlSerializerDirectoryEntry>(23 + customSerializersLen);
					// Each entry maps a domain class id to the serializer type used for that
					// class, including GeneralizationLinkSerializer and IncludeLinkSerializer for
					// the two link shapes.
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(NamedElement.DomainClassId, typeof(NamedElementSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(UseCaseModel.DomainClassId, typeof(UseCaseModelSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(UseCaseElement.DomainClassId, typeof(UseCaseElementSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(UseCase.DomainClassId, typeof(UseCaseSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Actor.DomainClassId, typeof(ActorSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Comment.DomainClassId, typeof(CommentSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(CommentedElement.DomainClassId, typeof(CommentedElementSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ModelHasElements.DomainClassId, typeof(ModelHasElementsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Generalization.DomainClassId, typeof(GeneralizationSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Extend.DomainClassId, typeof(ExtendSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Include.DomainClassId, typeof(IncludeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Association.DomainClassId, typeof(AssociationSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ModelHasComments.DomainClassId, typeof(ModelHasCommentsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(CommentSubjects.DomainClassId, typeof(CommentSubjectsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(CommentBoxShape.DomainClassId, typeof(CommentBoxShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(UseCaseShape.DomainClassId, typeof(UseCaseShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ActorShape.DomainClassId, typeof(ActorShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(CommentConnector.DomainClassId, typeof(CommentConnectorSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(AssociationConnector.DomainClassId, typeof(AssociationConnectorSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ExtendLink.DomainClassId, typeof(ExtendLinkSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(IncludeLink.DomainClassId, typeof(IncludeLinkSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(GeneralizationLink.DomainClassId, typeof(GeneralizationLinkSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(UseCaseDiagram.DomainClassId, typeof(UseCaseDiagramSerializer)));
					if (customSerializersLen > 0)
					{
						// Custom entries are appended after every built-in entry, so they keep the
						// order in which CustomSerializerTypes returned them.
						serializerTypes.AddRange(customSerializers);
					}
				}
				// Each call returns a fresh read-only wrapper over the same cached list, so
				// callers cannot add or remove entries through it.
				return serializerTypes.AsReadOnly();
			}
		}
		#endregion // AllSerializers property
	}
}
