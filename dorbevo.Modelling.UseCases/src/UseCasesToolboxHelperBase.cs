namespace dorbevo.Modelling.UseCases
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Globalization;
	using System.Resources;
	using System.ComponentModel;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// Provides an extensible helper for adding tools to the Visual Studio Toolbox.
	/// </summary>
	public abstract class UseCasesToolboxHelperBase
	{
		/// <summary>
		/// ToolboxItemFilter string for the UseCases diagram toolbox.
		/// </summary>
		public const string ToolboxFilterString = "UseCases.1.0";

		/// <summary>
		/// ToolboxItemFilter string for the Association toolbox item.
		/// </summary>
		public const string AssociationFilterString = "Association.1.0";

		/// <summary>
		/// ToolboxItemFilter string for the Generalization toolbox item.
		/// </summary>
		public const string GeneralizationFilterString = "Generalization.1.0";

		/// <summary>
		/// ToolboxItemFilter string for the Extend toolbox item.
		/// </summary>
		public const string ExtendFilterString = "Extend.1.0";

		/// <summary>
		/// ToolboxItemFilter string for the Include toolbox item.
		/// </summary>
		public const string IncludeFilterString = "Include.1.0";

		/// <summary>
		/// ToolboxItemFilter string for the CommentSubjects toolbox item.
		/// </summary>
		public const string CommentSubjectsFilterString = "CommentSubjects.1.0";

		/// <summary>
		/// Kept for building scratch stores; the same provider is exposed to subclasses through
		/// ServiceProvider.
		/// </summary>
		private IServiceProvider sp;

		/// <summary>
		/// Initializes a UseCasesToolboxHelperBase instance.
		/// </summary>
		/// <param name="serviceProvider">IServiceProvider used to construct stores for creating toolbox items.</param>
		protected UseCasesToolboxHelperBase(IServiceProvider serviceProvider)
		{
			// Rejecting null here means every later Store construction in CreateToolboxItems has a
			// provider.
			if (serviceProvider == null)
			{
				throw new ArgumentNullException("serviceProvider");
			}
			this.sp = serviceProvider;
		}

		/// <summary>
		/// Gets the current ServiceProvider.
		/// </summary>
		protected IServiceProvider ServiceProvider
		{
			get { return this.sp; }
		}

		/// <summary>
		/// Gets the localized display name of the UseCases DefaultDiagram Toolbox tab.
		/// </summary>
		public static string DefaultToolboxTabName
		{
			get
			{
				// The tab name is looked up in the current UI culture on each call, so it follows
				// a change of language without caching.
				return UseCasesDomainModel.SingletonResourceManager.GetString("UseCaseToolboxTab", CultureInfo.CurrentUICulture);
			}
		}

		/// <summary>
		/// Gets the number of items defined in the default toolbox tab created by CreateToolboxItems.
		/// </summary>
		public static int DefaultToolboxTabToolboxItemsCount
		{
			// for the stock UseCaseToolboxItem we create these toolbox items:
			// 1) UseCase
			// 2) Actor
			// 3) Association
			// 4) Generalization
			// 5) Extend
			// 6) Include
			// 7) Comment
			// 8) CommentSubjects
			get { return 8; }
		}

		/// <summary>
		/// Creates ToolboxItems for the default UseCases domain specific designer to display
		/// in the Visual Studio Toolbox.
		/// </summary>
		/// <returns>The collection of UseCasesToolboxItems that were created.</returns>
		public virtual IList<ModelingToolboxItem> CreateToolboxItems()
		{
			// Items are appended in the order of their position values, so the list index is
			// position minus one.
			List<ModelingToolboxItem> toolboxItems = new List<ModelingToolboxItem>();
			// A throwaway store is built only to create prototype elements; it is disposed before
			// returning, so nothing returned may reference live store elements.
			using (Store store = new Store(this.ServiceProvider))
			{
				// Both domain models must be loaded before the element factory can create UseCase,
				// Actor or Comment elements by class id.
				store.LoadDomainModels(typeof(CoreDesignSurfaceDomainModel), typeof(UseCasesDomainModel));
				ResourceManager resourceManager = UseCasesDomainModel.SingletonResourceManager;
				CultureInfo culture = CultureInfo.CurrentUICulture;

				// Creating elements requires an open transaction; it is never committed, so the
				// scratch store stays empty.
				using (Transaction tx = store.TransactionManager.BeginTransaction("CreateToolboxItems"))
				{
					// Creates the UseCase tool, which goes in the UseCaseToolboxTab
					toolboxItems.Add(new ModelingToolboxItem(
						  "UseCaseToolboxItem",
						  1,
						  resourceManager.GetString("UseCaseToolboxItem", culture),
						  (Bitmap)ImageHelper.GetImage(resourceManager.GetObject("UseCaseToolboxBitmap", culture)),
						  "UseCaseToolboxTab",
						  resourceManager.GetString("UseCaseToolboxTab", culture),
						  "ConnectUseCaseF1Keyword",
						  resourceManager.GetString("UseCaseToolboxTooltip", culture),
						  CreateElementToolPrototype(store, UseCase.DomainClassId),
						  new ToolboxItemFilterAttribute[] {
							new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require) }));

					// Creates the Actor tool, which goes in the UseCaseToolboxTab
					toolboxItems.Add(new ModelingToolboxItem(
						  "ActorToolboxItem",
						  2,
						  resourceManager.GetString("ActorToolboxItem", culture),
						  (Bitmap)ImageHelper.GetImage(resourceManager.GetObject("ActorToolboxBitmap", culture)),
						  "UseCaseToolboxTab",
						  resourceManager.GetString("UseCaseToolboxTab", culture),
						  "ConnectActorF1Keyword",
						  resourceManager.GetString("ActorToolboxTooltip", culture),
						  CreateElementToolPrototype(store, Actor.DomainClassId),
						  new ToolboxItemFilterAttribute[] {
							new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require) }));

					// Creates the Association connector tool, which goes in the UseCaseToolboxTab
					toolboxItems.Add(new ModelingToolboxItem(
						  "AssociationToolboxItem",
						  3,
						  resourceManager.GetString("AssociationToolboxItem", culture),
						  (Bitmap)ImageHelper.GetImage(resourceManager.GetObject("AssociationToolboxBitmap", culture)),
						  "UseCaseToolboxTab",
						  resourceManager.GetString("UseCaseToolboxTab", culture),
						  "ConnectAssociationF1Keyword",
						  resourceManager.GetString("AssociationToolboxTooltip", culture),
						  null,
						  new ToolboxItemFilterAttribute[] {
							new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require),
							new ToolboxItemFilterAttribute(AssociationFilterString) }));

					// Connector tools pass a null prototype; the second, non-required filter names
					// the connector so the diagram can map the tool to its connect action.
					toolboxItems.Add(new ModelingToolboxItem(
						  "GeneralizationToolboxItem",
						  4,
						  resourceManager.GetString("GeneralizationToolboxItem", culture),
						  (Bitmap)ImageHelper.GetImage(resourceManager.GetObject("GeneralizationToolboxBitmap", culture)),
						  "UseCaseToolboxTab",
						  resourceManager.GetString("UseCaseToolboxTab", culture),
						  "ConnectGeneralizationF1Keyword",
						  resourceManager.GetString("GeneralizationToolboxTooltip", culture),
						  null,
						  new ToolboxItemFilterAttribute[] {
							new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require),
							new ToolboxItemFilterAttribute(GeneralizationFilterString) }));

					// Like the other connectors, this tool has no prototype and is matched through
					// its own filter string.
					toolboxItems.Add(new ModelingToolboxItem(
						  "ExtendToolboxItem",
						  5,
						  resourceManager.GetString("ExtendToolboxItem", culture),
						  (Bitmap)ImageHelper.GetImage(resourceManager.GetObject("ExtendToolboxBitmap", culture)),
						  "UseCaseToolboxTab",
						  resourceManager.GetString("UseCaseToolboxTab", culture),
						  "ConnectExtendF1Keyword",
						  resourceManager.GetString("ExtendToolboxTooltip", culture),
						  null,
						  new ToolboxItemFilterAttribute[] {
							new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require),
							new ToolboxItemFilterAttribute(ExtendFilterString) }));

					// The position value increases by one per tool; keep it in step with
					// DefaultToolboxTabToolboxItemsCount when adding or removing tools.
					toolboxItems.Add(new ModelingToolboxItem(
						  "IncludeToolboxItem",
						  6,
						  resourceManager.GetString("IncludeToolboxItem", culture),
						  (Bitmap)ImageHelper.GetImage(resourceManager.GetObject("IncludeToolboxBitmap", culture)),
						  "UseCaseToolboxTab",
						  resourceManager.GetString("UseCaseToolboxTab", culture),
						  "ConnectIncludeF1Keyword",
						  resourceManager.GetString("IncludeToolboxTooltip", culture),
						  null,
						  new ToolboxItemFilterAttribute[] {
							new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require),
							new ToolboxItemFilterAttribute(IncludeFilterString) }));

					// Comment is an element tool, so it gets a prototype and only the diagram
					// filter, unlike the connectors around it.
					toolboxItems.Add(new ModelingToolboxItem(
						  "CommentToolboxItem",
						  7,
						  resourceManager.GetString("CommentToolboxItem", culture),
						  (Bitmap)ImageHelper.GetImage(resourceManager.GetObject("CommentToolboxBitmap", culture)),
						  "UseCaseToolboxTab",
						  resourceManager.GetString("UseCaseToolboxTab", culture),
						  "ConnectCommentF1Keyword",
						  resourceManager.GetString("CommentToolboxTooltip", culture),
						  CreateElementToolPrototype(store, Comment.DomainClassId),
						  new ToolboxItemFilterAttribute[] {
							new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require) }));

					// Eighth and last tool; the count of 8 reported by
					// DefaultToolboxTabToolboxItemsCount depends on this list staying at eight
					// entries.
					toolboxItems.Add(new ModelingToolboxItem(
						  "CommentSubjectsToolboxItem",
						  8,
						  resourceManager.GetString("CommentSubjectsToolboxItem", culture),
						  (Bitmap)ImageHelper.GetImage(resourceManager.GetObject("CommentSubjectsToolboxBitmap", culture)),
						  "UseCaseToolboxTab",
						  resourceManager.GetString("UseCaseToolboxTab", culture),
						  "ConnectCommentSubjectsF1Keyword",
						  resourceManager.GetString("CommentSubjectsToolboxTooltip", culture),
						  null,
						  new ToolboxItemFilterAttribute[] {
							new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require),
							new ToolboxItemFilterAttribute(CommentSubjectsFilterString) }));

					// Rolling back discards the elements created in this scratch store; the
					// prototypes were already captured by CreatePrototype, so the toolbox items
					// keep them after the store is disposed.
					tx.Rollback();
				}
			}

			// The list holds eight items in toolbox position order, and the caller receives a new
			// list on every call.
			return toolboxItems;
		}

		/// <summary>
		/// Instantiates an ElementGroupPrototype for a ToolboxItem based on a specific domain class.
		/// </summary>
		/// <param name="store">Store used to create ModelElements.</param>
		/// <param name="domainClassId">Guid of the DomainClassInfo to create a prototype for.</param>
		/// <returns>An ElementGroupPrototype for a ToolboxItem.</returns>
		protected virtual ElementGroupPrototype CreateElementToolPrototype(Store store, Guid domainClassId)
		{
			// The domain class must belong to a domain model loaded into this store, or the
			// factory cannot create it.
			ModelElement root = store.ElementFactory.CreateElement(domainClassId);
			ElementGroup prototypeGroup = new ElementGroup(store.DefaultPartition);
			// Passing true adds the root's embedded children as well, so the prototype carries the
			// whole embedding graph.
			prototypeGroup.AddGraph(root, true);
			return prototypeGroup.CreatePrototype();
		}
	}
}
