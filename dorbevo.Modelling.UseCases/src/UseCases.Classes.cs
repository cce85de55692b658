/*
 * Defines two domain relationships for a use-case model held in a Microsoft.VisualStudio.Modeling
 * store. Association links UseCaseElement instances to each other, many to many, and carries two
 * free-text multiplicity strings; ModelHasComments is an embedding link through which a
 * UseCaseModel owns Comment elements. Each relationship names its roles by static Guid ids, and
 * the role properties, collection accessors and link lookups all pass those ids to DomainRoleInfo
 * or LinkedElementCollection, so the ids are what ties the members together. The Store and
 * Partition constructors funnel into one partition-based overload that hands roles and properties
 * to ElementLink. The multiplicity strings live in private fields and are written through nested
 * singleton value handlers that raise change notifications around each write.
 */
using System.Diagnostics;
using System.ComponentModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Design;
using DslDesign = Microsoft.VisualStudio.Modeling.Design;
using DslDiagrams = Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.UseCases
{
	#region Association

	/// <summary>
	/// Relationship between use cases and actors
	/// </summary>
	[DisplayNameResource(@"dorbevo.Modelling.UseCases.Association.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), @"dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")] 
	[global::System.CLSCompliant(true)]
	[DomainObjectId(@"b1fb4d7f-f779-4122-8497-32917894f703")] 
	[DslDesign.DescriptionResource(@"dorbevo.Modelling.UseCases.Association.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), @"dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")] 
	[DomainRelationship()]
	public class Association : ElementLink
	{


		#region DomainRelationship Constructor

		/// <summary>
		/// Builds a link from source to target in the partition that source lives in; a null source
		/// gives ElementLink a null partition. The From role is assigned first and the To role
		/// second. No property assignments are made, so both multiplicity strings start as the
		/// empty string from their field initializers.
		/// </summary>
		public Association(global::dorbevo.Modelling.UseCases.UseCaseElement source, global::dorbevo.Modelling.UseCases.UseCaseElement target) : 
				base((source != null) ? source.Partition : null,
				new RoleAssignment[]
				{
					new RoleAssignment(Association.AssociationFromDomainRoleId, source),
					new RoleAssignment(Association.AssociationToDomainRoleId, target)
				},
				(PropertyAssignment[])null) {}


		/// <summary>
		/// Store overloads resolve to the store's DefaultPartition (null when the store is null)
		/// and forward to the partition overloads; this params form suits callers that only have
		/// role assignments.
		/// </summary>
		public Association(Store store, params RoleAssignment[] roleAssignments) : 
				this((store != null) ? store.DefaultPartition : null, roleAssignments, (PropertyAssignment[])null)
		{}

		/// <summary>
		/// Like the overload above but forwards property assignments too, so SourceMultiplicity or
		/// TargetMultiplicity can be given at creation by their DomainPropertyId values.
		/// </summary>
		public Association(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : 
				this((store != null) ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{}

		/// <summary>
		/// Supplies a null property array and delegates to the full partition overload.
		/// </summary>
		public Association(Partition partition, params RoleAssignment[] roleAssignments) : 
				this(partition, roleAssignments, (PropertyAssignment[])null)
		{}


		/// <summary>
		/// The Store and Partition constructors all end here; the arguments pass unchanged to
		/// ElementLink, which records the role players and applies any property assignments.
		/// </summary>
		public Association(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : 
				base(partition, roleAssignments, propertyAssignments)
		{}


		#endregion
		#region Domain Relationship Base class Accessors

		/// <summary>
		/// Gets or sets the <see cref="global::dorbevo.Modelling.UseCases.UseCaseElement"/> instance playing the <see cref="global::dorbevo.Modelling.UseCases.Association.AssociationFrom"/> role for this link.
		/// </summary>
		[DescriptionResource(@"dorbevo.Modelling.UseCases.Association/AssociationFrom.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), @"dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")] 
		[DisplayNameResource(@"dorbevo.Modelling.UseCases.Association/AssociationFrom.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), @"dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")] 
		[DomainObjectId(@"11421ad2-84bc-4408-9edc-159922449460")] 
		[DomainRole(DomainRoleOrder.Source, PropertyName = "AssociationTo", PropertyDisplayNameKey = @"dorbevo.Modelling.UseCases.Association/AssociationFrom.PropertyDisplayName", Multiplicity = Multiplicity.ZeroMany)]
		public virtual global::dorbevo.Modelling.UseCases.UseCaseElement AssociationFrom
		{
			// Asks DomainRoleInfo for the player of AssociationFromDomainRoleId on this link; the
			// cast assumes that player is a UseCaseElement.
			[DebuggerStepThrough()]
			get
			{
				return ((global::dorbevo.Modelling.UseCases.UseCaseElement)(DomainRoleInfo.GetRolePlayer(this, Association.AssociationFromDomainRoleId)));
			}
			// Changes the From player of this existing link through DomainRoleInfo, keyed by the
			// same role id the getter reads.
			[DebuggerStepThrough()]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, Association.AssociationFromDomainRoleId, value);
			}
		}
		/// <summary>
		/// The collection is built on element with the To role id, so it is read from the links in
		/// which element plays To and yields the elements at their From end.
		/// </summary>
		[DebuggerStepThrough()]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCaseElement> GetAssociationFrom(global::dorbevo.Modelling.UseCases.UseCaseElement element)
		{
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCaseElement>(element, global::dorbevo.Modelling.UseCases.Association.AssociationToDomainRoleId);
		}



		/// <summary>
		/// Gets or sets the <see cref="global::dorbevo.Modelling.UseCases.UseCaseElement"/> instance playing the <see cref="global::dorbevo.Modelling.UseCases.Association.AssociationTo"/> role for this link.
		/// </summary>
		[DescriptionResource(@"dorbevo.Modelling.UseCases.Association/AssociationTo.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), @"dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")] 
		[DisplayNameResource(@"dorbevo.Modelling.UseCases.Association/AssociationTo.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), @"dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")] 
		[DomainObjectId(@"eb2908a8-8d14-4ac7-a9c5-f5dee3b8b5f1")] 
		[DomainRole(DomainRoleOrder.Target, PropertyName = "AssociationFrom", PropertyDisplayNameKey = @"dorbevo.Modelling.UseCases.Association/AssociationTo.PropertyDisplayName", Multiplicity = Multiplicity.ZeroMany)]
		public virtual global::dorbevo.Modelling.UseCases.UseCaseElement AssociationTo
		{
			// Same as the From getter but keyed by AssociationToDomainRoleId.
			[DebuggerStepThrough()]
			get
			{
				return ((global::dorbevo.Modelling.UseCases.UseCaseElement)(DomainRoleInfo.GetRolePlayer(this, Association.AssociationToDomainRoleId)));
			}
			// Changes the To player of this link, keyed by the To role id.
			[DebuggerStepThrough()]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, Association.AssociationToDomainRoleId, value);
			}
		}
		/// <summary>
		/// Mirror of GetAssociationFrom: the From role id reads the links in which element plays
		/// From and yields their To ends. With links A→B and A→C, GetAssociationTo(A) gives B and
		/// C, while GetAssociationFrom(B) gives A.
		/// </summary>
		[DebuggerStepThrough()]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCaseElement> GetAssociationTo(global::dorbevo.Modelling.UseCases.UseCaseElement element)
		{
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCaseElement>(element, global::dorbevo.Modelling.UseCases.Association.AssociationFromDomainRoleId);
		}




		#endregion
		#region Properties

		/// <summary>
		/// Held as plain text with no parsing or checking here; DefaultValue("") matches the field
		/// initializer, so a new link shows the default value.
		/// </summary>
		[DescriptionResource(@"dorbevo.Modelling.UseCases.Association/SourceMultiplicity.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), @"dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")] 
		[DisplayNameResource(@"dorbevo.Modelling.UseCases.Association/SourceMultiplicity.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), @"dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")] 
		[DefaultValue("")]
		[DomainObjectId(@"3cd79137-782f-4ad0-bd60-456976c876d5")] 
		public string SourceMultiplicity
		{
			// Reads the backing field directly; reads raise no notifications.
			[DebuggerStepThrough()]
			get
			{
				return this.sourceMultiplicityPropertyStorage;
			}
			// Writes go through the handler singleton, not the field, so the ValueChanging and
			// ValueChanged calls in SetValue run; a direct field assignment would bypass them.
			[DebuggerStepThrough()]
			set
			{
				global::dorbevo.Modelling.UseCases.Association.SourceMultiplicityPropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// Follows the same storage and handler pattern as SourceMultiplicity, with its own field,
		/// id and handler.
		/// </summary>
		[DescriptionResource(@"dorbevo.Modelling.UseCases.Association/TargetMultiplicity.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), @"dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")] 
		[DisplayNameResource(@"dorbevo.Modelling.UseCases.Association/TargetMultiplicity.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), @"dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")] 
		[DomainObjectId(@"7a103ad4-f3a0-4efc-bb1c-a0210844d28b")] 
		[DefaultValue("")]
		public string TargetMultiplicity
		{
			// Reads its backing field directly.
			[DebuggerStepThrough()]
			get
			{
				return this.targetMultiplicityPropertyStorage;
			}
			// Routed through TargetMultiplicityPropertyHandler so the change notifications run.
			[DebuggerStepThrough()]
			set
			{
				global::dorbevo.Modelling.UseCases.Association.TargetMultiplicityPropertyHandler.Instance.SetValue(this, value);
			}
		}






		#endregion


		#region Static convenience methods
		/// <summary>
		/// Gets read only collection of <see cref="global::dorbevo.Modelling.UseCases.Association"/> links where <see cref="global::dorbevo.Modelling.UseCases.UseCaseElement"/>
		/// plays the role of an <see cref="global::dorbevo.Modelling.UseCases.Association.AssociationTo"/>.
		/// </summary>
		[DebuggerStepThrough()]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.Association> GetLinksToAssociationTo(global::dorbevo.Modelling.UseCases.UseCaseElement associationFromInstance)
		{
			// Collects the links in which associationFromInstance plays the From role, that is the
			// links leading out of it toward their AssociationTo ends.
			return DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.Association>(associationFromInstance, global::dorbevo.Modelling.UseCases.Association.AssociationFromDomainRoleId);
		}

		/// <summary>
		/// Gets read only collection of <see cref="global::dorbevo.Modelling.UseCases.Association"/> links where <see cref="global::dorbevo.Modelling.UseCases.UseCaseElement"/>
		/// plays the role of an <see cref="global::dorbevo.Modelling.UseCases.Association.AssociationFrom"/>.
		/// </summary>
		[DebuggerStepThrough()]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.Association> GetLinksToAssociationFrom(global::dorbevo.Modelling.UseCases.UseCaseElement associationToInstance)
		{
			// Counterpart of the method above: links in which associationToInstance plays the To
			// role, leading back to their From ends.
			return DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.Association>(associationToInstance, global::dorbevo.Modelling.UseCases.Association.AssociationToDomainRoleId);
		}

		/// <summary>
		/// Gets read only collection of <see cref="global::dorbevo.Modelling.UseCases.Association"/> links where <see cref="global::dorbevo.Modelling.UseCases.UseCaseElement"/>
		/// plays the role of an <see cref="global::dorbevo.Modelling.UseCases.Association.AssociationFrom"/> and the other end is <see cref="global::dorbevo.Modelling.UseCases.UseCaseElement"/>
		/// plays the role of an <see cref="global::dorbevo.Modelling.UseCases.Association.AssociationTo"/>.
		/// </summary>
		[DebuggerStepThrough()]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.Association> GetLinks(global::dorbevo.Modelling.UseCases.UseCaseElement source, global::dorbevo.Modelling.UseCases.UseCaseElement target)
		{
			// Collects every matching link rather than stopping at the first, as GetLink does.
			System.Collections.Generic.List<global::dorbevo.Modelling.UseCases.Association> links = new System.Collections.Generic.List<global::dorbevo.Modelling.UseCases.Association>();
			// Only links in which source plays From are scanned, so a link running from target
			// back to source does not match; direction matters.
			System.Collections.Generic.IList<global::dorbevo.Modelling.UseCases.Association> fromLinks = DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.Association>(source, global::dorbevo.Modelling.UseCases.Association.AssociationFromDomainRoleId);
			foreach (global::dorbevo.Modelling.UseCases.Association link in fromLinks)
			{
				// Equals is called on target, so target must not be null; source is handed to
				// DomainRoleInfo as given.
				if (target.Equals(link.AssociationTo))
				{
					// Matches keep the order GetElementLinks returned them in. With links A→B, A→C
					// and A→B, GetLinks(A, B) returns the first and third.
					links.Add(link);
				}
			}
			// AsReadOnly wraps the list so callers cannot add or remove; when nothing matches the
			// result is empty.
			return links.AsReadOnly();
		}

		/// <summary>
		/// Returns instance of <see cref="global::dorbevo.Modelling.UseCases.Association"/> connecting corresponding ends
		/// (<see cref="global::dorbevo.Modelling.UseCases.UseCaseElement"/> playing <see cref="global::dorbevo.Modelling.UseCases.Association.AssociationFrom"/>
		/// and the other end is <see cref="global::dorbevo.Modelling.UseCases.UseCaseElement"/>.
		/// Null if no such link.
		/// </summary>
		[DebuggerStepThrough()]
		public static global::dorbevo.Modelling.UseCases.Association GetLink(global::dorbevo.Modelling.UseCases.UseCaseElement source, global::dorbevo.Modelling.UseCases.UseCaseElement target)
		{
			// Same scan as GetLinks but returns at the first match; with the links A→B, A→C and
			// A→B, GetLink(A, B) returns the first.
			System.Collections.Generic.IList<global::dorbevo.Modelling.UseCases.Association> fromLinks = DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.Association>(source, global::dorbevo.Modelling.UseCases.Association.AssociationFromDomainRoleId);
			foreach (global::dorbevo.Modelling.UseCases.Association link in fromLinks)
			{
				// As in GetLinks, target must not be null here.
				if (target.Equals(link.AssociationTo))
				{
					return link;
				}
			}
			// Reached when no link runs from source to target, including when only a target→source
			// link exists.
			return null;
		}
		#endregion

		#region Domain Properties

		/// <summary>
		/// DomainClass Id for <see cref="global::dorbevo.Modelling.UseCases.Association" />.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0xb1fb4d7f, 0xf779, 0x4122, 0x84, 0x97, 0x32, 0x91, 0x78, 0x94, 0xf7, 0x03);

		/// <summary>
		/// Domain Role Id for <see cref="global::dorbevo.Modelling.UseCases.UseCaseElement" />.
		/// </summary>
		public static readonly global::System.Guid AssociationFromDomainRoleId = new global::System.Guid(0x11421ad2, 0x84bc, 0x4408, 0x9e, 0xdc, 0x15, 0x99, 0x22, 0x44, 0x94, 0x60);

		/// <summary>
		/// Domain Role Id for <see cref="global::dorbevo.Modelling.UseCases.UseCaseElement" />.
		/// </summary>
		public static readonly global::System.Guid AssociationToDomainRoleId = new global::System.Guid(0xeb2908a8, 0x8d14, 0x4ac7, 0xa9, 0xc5, 0xf5, 0xde, 0xe3, 0xb8, 0xb5, 0xf1);
		/// <summary>
		/// Domain Property Id for <see cref="SourceMultiplicity" />
		/// </summary>
		public static readonly global::System.Guid SourceMultiplicityDomainPropertyId = new System.Guid(0x3cd79137, 0x782f, 0x4ad0, 0xbd, 0x60, 0x45, 0x69, 0x76, 0xc8, 0x76, 0xd5);

		/// <summary>
		/// Storage for SourceMultiplicity
		/// </summary>
		private string sourceMultiplicityPropertyStorage = string.Empty;

		/// <summary>
		/// DomainProperty Value Handler for SourceMultiplicity
		/// </summary>
		internal sealed class SourceMultiplicityPropertyHandler : DomainPropertyValueHandler<global::dorbevo.Modelling.UseCases.Association, string>
		{
			/// <summary>
			/// The private constructor leaves Instance as the only object of this type, created
			/// once and shared by every Association.
			/// </summary>
			private SourceMultiplicityPropertyHandler() { }

			/// <summary>
			/// Returns the same id as the DomainObjectId on SourceMultiplicity, which binds this
			/// handler to that property.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[DebuggerStepThrough()]
				get
				{
					return global::dorbevo.Modelling.UseCases.Association.SourceMultiplicityDomainPropertyId;
				}
			}

			/// <summary>
			/// The handler is nested inside Association, which is what lets it read the private
			/// storage field.
			/// </summary>
			public sealed override string GetValue(global::dorbevo.Modelling.UseCases.Association element)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.sourceMultiplicityPropertyStorage;
			}

			/// <summary>
			/// Compares first and only writes and notifies when the value differs.
			/// </summary>
			public sealed override void SetValue(global::dorbevo.Modelling.UseCases.Association element, string newValue)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				// oldValue comes from the same field that GetValue reads.
				string oldValue = GetValue(element);
				// String != compares by value, so an equal value causes no write and no
				// notification. Setting "1" over "1" does nothing; setting "0..*" over "" writes
				// and notifies. A null value differs from "" and is stored as null.
				if (newValue != oldValue)
				{
					// ValueChanging runs before the write and ValueChanged after it, with the same
					// old and new values, so whatever the first runs still finds oldValue in the
					// field and whatever the second runs finds newValue.
					ValueChanging(element, oldValue, newValue);
					element.sourceMultiplicityPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Singleton instance of SourceMultiplicityPropertyHandler.
			/// </summary>
			public static readonly 
			global::dorbevo.Modelling.UseCases.Association.SourceMultiplicityPropertyHandler Instance = new 
			global::dorbevo.Modelling.UseCases.Association.SourceMultiplicityPropertyHandler();
		}
		/// <summary>
		/// Domain Property Id for <see cref="TargetMultiplicity" />
		/// </summary>
		public static readonly global::System.Guid TargetMultiplicityDomainPropertyId = new System.Guid(0x7a103ad4, 0xf3a0, 0x4efc, 0xbb, 0x1c, 0xa0, 0x21, 0x08, 0x44, 0xd2, 0x8b);

		/// <summary>
		/// Storage for TargetMultiplicity
		/// </summary>
		private string targetMultiplicityPropertyStorage = string.Empty;

		/// <summary>
		/// DomainProperty Value Handler for TargetMultiplicity
		/// </summary>
		internal sealed class TargetMultiplicityPropertyHandler : DomainPropertyValueHandler<global::dorbevo.Modelling.UseCases.Association, string>
		{
			/// <summary>
			/// Same singleton arrangement as SourceMultiplicityPropertyHandler, serving
			/// TargetMultiplicity.
			/// </summary>
			private TargetMultiplicityPropertyHandler() { }

			/// <summary>
			/// Returns TargetMultiplicityDomainPropertyId, the id in the DomainObjectId on
			/// TargetMultiplicity.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[DebuggerStepThrough()]
				get
				{
					return global::dorbevo.Modelling.UseCases.Association.TargetMultiplicityDomainPropertyId;
				}
			}

			/// <summary>
			/// Reads the private targetMultiplicityPropertyStorage field of the given link.
			/// </summary>
			public sealed override string GetValue(global::dorbevo.Modelling.UseCases.Association element)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.targetMultiplicityPropertyStorage;
			}

			/// <summary>
			/// Skips the write and both notifications when the value is unchanged.
			/// </summary>
			public sealed override void SetValue(global::dorbevo.Modelling.UseCases.Association element, string newValue)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				string oldValue = GetValue(element);
				// Value comparison as in the source handler: a null value differs from "" and is
				// stored.
				if (newValue != oldValue)
				{
					// Notifies before and after the write in that order, as in
					// SourceMultiplicityPropertyHandler.SetValue.
					ValueChanging(element, oldValue, newValue);
					element.targetMultiplicityPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Singleton instance of TargetMultiplicityPropertyHandler.
			/// </summary>
			public static readonly 
			global::dorbevo.Modelling.UseCases.Association.TargetMultiplicityPropertyHandler Instance = new 
			global::dorbevo.Modelling.UseCases.Association.TargetMultiplicityPropertyHandler();
		}

		#endregion

	}
	#endregion
	#region ModelHasComments

	/// <summary>
	/// Comments on a Usecase Model
	/// </summary>
	[DisplayNameResource(@"dorbevo.Modelling.UseCases.ModelHasComments.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), @"dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")] 
	[DomainObjectId(@"6cd1d70c-064c-46a3-ac35-76298979ba0b")] 
	[DslDesign.DescriptionResource(@"dorbevo.Modelling.UseCases.ModelHasComments.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), @"dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")] 
	[global::System.CLSCompliant(true)]
	[DomainRelationship(IsEmbedding = true)]
	public class ModelHasComments : ElementLink
	{


		#region DomainRelationship Constructor

		/// <summary>
		/// Creates the owning link in the model's partition; a null model gives a null partition.
		/// The model is assigned first and the comment second, and no properties are passed because
		/// this relationship declares none.
		/// </summary>
		public ModelHasComments(global::dorbevo.Modelling.UseCases.UseCaseModel source, global::dorbevo.Modelling.UseCases.Comment target) : 
				base((source != null) ? source.Partition : null,
				new RoleAssignment[]
				{
					new RoleAssignment(ModelHasComments.UseCaseModelDomainRoleId, source),
					new RoleAssignment(ModelHasComments.CommentDomainRoleId, target)
				},
				(PropertyAssignment[])null) {}


		/// <summary>
		/// Resolves the store's DefaultPartition and forwards role assignments only.
		/// </summary>
		public ModelHasComments(Store store, params RoleAssignment[] roleAssignments) : 
				this((store != null) ? store.DefaultPartition : null, roleAssignments, (PropertyAssignment[])null)
		{}

		/// <summary>
		/// Resolves the store's DefaultPartition and forwards both role and property assignments.
		/// </summary>
		public ModelHasComments(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : 
				this((store != null) ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{}

		/// <summary>
		/// Supplies a null property array and delegates to the full partition overload.
		/// </summary>
		public ModelHasComments(Partition partition, params RoleAssignment[] roleAssignments) : 
				this(partition, roleAssignments, (PropertyAssignment[])null)
		{}


		/// <summary>
		/// The Store and Partition constructors all end here and pass their arguments to
		/// ElementLink unchanged.
		/// </summary>
		public ModelHasComments(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : 
				base(partition, roleAssignments, propertyAssignments)
		{}


		#endregion
		#region Domain Relationship Base class Accessors

		/// <summary>
		/// Gets or sets the <see cref="global::dorbevo.Modelling.UseCases.UseCaseModel"/> instance playing the <see cref="global::dorbevo.Modelling.UseCases.ModelHasComments.Comments"/> role for this link.
		/// </summary>
		[DomainObjectId(@"66d0d8a2-b0ca-40f7-ba45-7c4745f382fe")] 
		[DomainRole(DomainRoleOrder.Source, PropertyName = @"Comments", PropertyDisplayNameKey = @"dorbevo.Modelling.UseCases.ModelHasComments/UseCaseModel.PropertyDisplayName", Multiplicity = Multiplicity.ZeroMany)]
		[DescriptionResource(@"dorbevo.Modelling.UseCases.ModelHasComments/UseCaseModel.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), @"dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")] 
		[DisplayNameResource(@"dorbevo.Modelling.UseCases.ModelHasComments/UseCaseModel.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), @"dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")] 
		public virtual global::dorbevo.Modelling.UseCases.UseCaseModel UseCaseModel
		{
			// Reads the model at the source end of this link by its role id; the cast assumes the
			// player is a UseCaseModel.
			[DebuggerStepThrough()]
			get
			{
				return ((global::dorbevo.Modelling.UseCases.UseCaseModel)(DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.UseCases.ModelHasComments.UseCaseModelDomainRoleId)));
			}
			// Changes the model at the source end of this link.
			[DebuggerStepThrough()]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.UseCases.ModelHasComments.UseCaseModelDomainRoleId, value);
			}
		}
		/// <summary>
		/// Works from the comment's side, reading the element across CommentDomainRoleId; the as
		/// cast gives null rather than an exception when the result is not a UseCaseModel.
		/// </summary>
		[DebuggerStepThrough()]
		public static
		global::dorbevo.Modelling.UseCases.UseCaseModel GetUseCaseModel(global::dorbevo.Modelling.UseCases.Comment element)
		{
			return DomainRoleInfo.GetLinkedElement(element, ModelHasComments.CommentDomainRoleId) as global::dorbevo.Modelling.UseCases.UseCaseModel;
		}
		/// <summary>
		/// Sets the model through the Comment role, whose multiplicity is ZeroOne, so this
		/// addresses the single model that a comment belongs to.
		/// </summary>
		[DebuggerStepThrough()]
		public static
		void SetUseCaseModel(global::dorbevo.Modelling.UseCases.Comment element, global::dorbevo.Modelling.UseCases.UseCaseModel newUseCaseModel)
		{
			DomainRoleInfo.SetLinkedElement(element, ModelHasComments.CommentDomainRoleId, newUseCaseModel);
		}



		/// <summary>
		/// Gets or sets the <see cref="global::dorbevo.Modelling.UseCases.Comment"/> instance playing the <see cref="global::dorbevo.Modelling.UseCases.ModelHasComments.UseCaseModel"/> role for this link.
		/// </summary>
		[DescriptionResource(@"dorbevo.Modelling.UseCases.ModelHasComments/Comment.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), @"dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")] 
		[DisplayNameResource(@"dorbevo.Modelling.UseCases.ModelHasComments/Comment.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), @"dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")] 
		[DomainRole(DomainRoleOrder.Target, PropertyName = "UseCaseModel", PropertyDisplayNameKey = @"dorbevo.Modelling.UseCases.ModelHasComments/Comment.PropertyDisplayName", PropagatesDelete = true, Multiplicity = Multiplicity.ZeroOne)]
		[DomainObjectId(@"4499f6be-69e6-46a4-8bbb-8443a6d58dd1")] 
		public virtual global::dorbevo.Modelling.UseCases.Comment Comment
		{
			// The relationship is embedding and the Comment role is ZeroOne with PropagatesDelete:
			// a model owns its comments, a comment has at most one owning model, and deletion
			// propagates to the comment.
			[DebuggerStepThrough()]
			get
			{
				return ((global::dorbevo.Modelling.UseCases.Comment)(DomainRoleInfo.GetRolePlayer(this, ModelHasComments.CommentDomainRoleId)));
			}
			// Changes the comment at the target end of this link.
			[DebuggerStepThrough()]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, ModelHasComments.CommentDomainRoleId, value);
			}
		}
		/// <summary>
		/// The collection is built on the model with the UseCaseModel role id, so it yields the
		/// comments that model owns.
		/// </summary>
		[DebuggerStepThrough()]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.Comment> GetComments(global::dorbevo.Modelling.UseCases.UseCaseModel element)
		{
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.Comment>(element, global::dorbevo.Modelling.UseCases.ModelHasComments.UseCaseModelDomainRoleId);
		}




		#endregion


		#region Static convenience methods
		/// <summary>
		/// Gets read only collection of <see cref="global::dorbevo.Modelling.UseCases.ModelHasComments"/> links where <see cref="global::dorbevo.Modelling.UseCases.UseCaseModel"/>
		/// plays the role of an <see cref="global::dorbevo.Modelling.UseCases.ModelHasComments.Comments"/>.
		/// </summary>
		[DebuggerStepThrough()]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.ModelHasComments> GetLinksToComments(global::dorbevo.Modelling.UseCases.UseCaseModel useCaseModelInstance)
		{
		    // Returns one link per comment owned by the given model.
		    return DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.ModelHasComments>(useCaseModelInstance, global::dorbevo.Modelling.UseCases.ModelHasComments.UseCaseModelDomainRoleId);
		}

		/// <summary>
		/// Gets a <see cref="global::dorbevo.Modelling.UseCases.ModelHasComments"/> link where <see cref="global::dorbevo.Modelling.UseCases.Comment"/>
		/// plays the role of a <see cref="global::dorbevo.Modelling.UseCases.ModelHasComments.UseCaseModel"/>.
		/// Null if no such link.
		/// </summary>
		[DebuggerStepThrough()]
		public static global::dorbevo.Modelling.UseCases.ModelHasComments GetLinkToUseCaseModel(global::dorbevo.Modelling.UseCases.Comment commentInstance)
		{
			// Reads the links in which the comment plays the Comment role; ZeroOne means at most
			// one is expected.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.UseCases.ModelHasComments> linksToUseCaseModel = DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.ModelHasComments>(commentInstance, global::dorbevo.Modelling.UseCases.ModelHasComments.CommentDomainRoleId);
			// Returns null when the comment has no owning model, otherwise the link at index 0.
			return (linksToUseCaseModel.Count == 0) ? null : linksToUseCaseModel[0];
		}


		/// <summary>
		/// Gets read only collection of <see cref="global::dorbevo.Modelling.UseCases.ModelHasComments"/> links where <see cref="global::dorbevo.Modelling.UseCases.UseCaseModel"/>
		/// plays the role of an <see cref="global::dorbevo.Modelling.UseCases.ModelHasComments.Comments"/> and the other end is <see cref="global::dorbevo.Modelling.UseCases.Comment"/>
		/// plays the role of an <see cref="global::dorbevo.Modelling.UseCases.ModelHasComments.UseCaseModel"/>.
		/// </summary>
		[DebuggerStepThrough()]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.ModelHasComments> GetLinks(global::dorbevo.Modelling.UseCases.UseCaseModel source, global::dorbevo.Modelling.UseCases.Comment target)
		{
			// Collects every link from source that ends at target, in GetElementLinks order.
			System.Collections.Generic.List<global::dorbevo.Modelling.UseCases.ModelHasComments> links = new System.Collections.Generic.List<global::dorbevo.Modelling.UseCases.ModelHasComments>();
			 // Only links in which source plays the model role are scanned.
			 System.Collections.Generic.IList<global::dorbevo.Modelling.UseCases.ModelHasComments> fromLinks = DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.ModelHasComments>(source, global::dorbevo.Modelling.UseCases.ModelHasComments.UseCaseModelDomainRoleId);
			foreach (global::dorbevo.Modelling.UseCases.ModelHasComments link in fromLinks)
			{
				// Equals is called on target, so target must not be null.
				if (target.Equals(link.Comment))
				{
					links.Add(link);
				}
			}
			// Read-only result; empty when the comment is not owned by source.
			return links.AsReadOnly();
		}

		/// <summary>
		/// Returns instance of <see cref="global::dorbevo.Modelling.UseCases.ModelHasComments"/> connecting corresponding ends
		/// (<see cref="global::dorbevo.Modelling.UseCases.UseCaseModel"/> playing <see cref="global::dorbevo.Modelling.UseCases.ModelHasComments.Comments"/>
		/// and the other end is <see cref="global::dorbevo.Modelling.UseCases.Comment"/>.
		/// Null if no such link.
		/// </summary>
		[DebuggerStepThrough()]
		public static global::dorbevo.Modelling.UseCases.ModelHasComments GetLink(global::dorbevo.Modelling.UseCases.UseCaseModel source, global::dorbevo.Modelling.UseCases.Comment target)
		{
			// Same scan as GetLinks, stopping at the first link whose Comment equals target.
			System.Collections.Generic.IList<global::dorbevo.Modelling.UseCases.ModelHasComments> fromLinks = DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.ModelHasComments>(source, global::dorbevo.Modelling.UseCases.ModelHasComments.UseCaseModelDomainRoleId);
			foreach (global::dorbevo.Modelling.UseCases.ModelHasComments link in fromLinks)
			{
				// target must not be null here either.
				if (target.Equals(link.Comment))
				{
					return link;
				}
			}
			// Reached when source does not own target, including when target belongs to another
			// model.
			return null;
		}
		#endregion

		#region Domain Properties

		/// <summary>
		/// DomainClass Id for <see cref="global::dorbevo.Modelling.UseCases.ModelHasComments" />.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0x6cd1d70c, 0x064c, 0x46a3, 0xac, 0x35, 0x76, 0x29, 0x89, 0x79, 0xba, 0x0b);

		/// <summary>
		/// Domain Role Id for <see cref="global::dorbevo.Modelling.UseCases.UseCaseModel" />.
		/// </summary>
		public static readonly global::System.Guid UseCaseModelDomainRoleId = new global::System.Guid(0x66d0d8a2, 0xb0ca, 0x40f7, 0xba, 0x45, 0x7c, 0x47, 0x45, 0xf3, 0x82, 0xfe);

		/// <summary>
		/// Domain Role Id for <see cref="global::dorbevo.Modelling.UseCases.Comment" />.
		/// </summary>
		public static readonly global::System.Guid CommentDomainRoleId = new global::System.Guid(0x4499f6be, 0x69e6, 0x46a4, 0x8b, 0xbb, 0x84, 0x43, 0xa6, 0xd5, 0x8d, 0xd1);

		#endregion

	}
	#endregion

}
