/*
 * Builds the toolbox items for the class diagram designer. The base class keeps the service
 * provider it is given and uses it to create a temporary Store with the core design surface model
 * and the ClassDiagrams domain model loaded. CreateToolboxItems opens a transaction and builds
 * eleven ModelingToolboxItem entries. Their names, bitmaps, tab name and tooltips come from the
 * domain model's resource manager in the current UI culture. The transaction is then rolled back.
 * Element tools get a prototype from CreateElementToolPrototype, while connector tools get a null
 * prototype and an extra filter string. The derived class only passes the provider through to the
 * base constructor.
 */
namespace dorbevo.Modelling.ClassDiagrams
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Resources;
	using System.Drawing;
	using System.Globalization;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using Microsoft.VisualStudio.Modeling.Validation;
	
	/// <summary>
	/// Provides helper methods and properties for working with DSL toolboxes.
	/// </summary>
	public abstract class ClassDiagramsToolboxHelperBase
	{
		#region Constants

		/// <summary>
		/// Defines the ClassDiagramsToolboxHelperBase 'ToolboxFilterString' string constant.
		/// </summary>
		public const string ToolboxFilterString = "ClassDiagrams.1.0";

		/// <summary>
		/// Defines the ClassDiagramsToolboxHelperBase 'AssociationFilterString' string constant.
		/// </summary>
		public const string AssociationFilterString = "Association.1.0";

		/// <summary>
		/// Defines the ClassDiagramsToolboxHelperBase 'GeneralizationFilterString' string constant.
		/// </summary>
		public const string GeneralizationFilterString = "Generalization.1.0";

		/// <summary>
		/// Defines the ClassDiagramsToolboxHelperBase 'AssociationClassRelationshipFilterString' string constant.
		/// </summary>
		public const string AssociationClassRelationshipFilterString = "AssociationClassRelationship.1.0";

		/// <summary>
		/// Defines the ClassDiagramsToolboxHelperBase 'CommentsReferenceTypesFilterString' string constant.
		/// </summary>
		public const string CommentsReferenceTypesFilterString = "CommentsReferenceTypes.1.0";

		#endregion
		
		#region Fields

		/// <summary>
		/// Set once by the constructor and never null afterwards. It is read only through the
		/// ServiceProvider property, where it becomes the service provider for the temporary Store
		/// built in CreateToolboxItems.
		/// </summary>
		private IServiceProvider sp;
        #endregion
		
		#region Constructors
		
		/// <summary>
		/// Initializes a new instance of the <see cref="ClassDiagramsToolboxHelperBase"/> class.
		/// </summary>
		/// <param name="serviceProvider">An object that implements <see cref="IServiceProvider"/> that provides services to the diagram.</param>
		/// <exception cref="ArgumentNullException">Service Provider must not be null.</exception>
		protected ClassDiagramsToolboxHelperBase(IServiceProvider serviceProvider)
		{
			// Rejecting null here means the later Store construction never receives a null
			// provider.
			if (serviceProvider == null)
			{
				throw new ArgumentNullException("serviceProvider");
			}
		
			// There is no setter, so the provider stays fixed for the lifetime of the instance.
			this.sp = serviceProvider;
		}
		
		#endregion
		
		#region Public Properties
		
		/// <summary>Gets the ServiceProvider for this ClassDiagramsToolboxHelperBase instance.</summary>
        protected IServiceProvider ServiceProvider
        {
			// Derived classes reach the provider only through this property, including any
			// override of CreateToolboxItems.
			get { return this.sp; }
		}

		/// <summary>
		/// Gets the name of the default ClassDiagrams modeling toolbox tab.
		/// </summary>
		public static string DefaultToolboxTabName
		{
			get
			{
				// The key contains a space and is the same string every toolbox item uses as its
				// tab identifier. This property returns the localized display name for that key.
				// The lookup runs on each read, so a change of UI culture changes the result.
				return ClassDiagramsDomainModel.SingletonResourceManager.GetString("Class DiagramsToolboxTab", CultureInfo.CurrentUICulture);
			}
		}
		
		/// <summary>
		/// Gets the expected toolbox tab item count for the ClassDiagrams modeling toolbox tab.
		/// </summary>
		public static int DefaultToolboxTabToolboxItemsCount
		{
			get
			{
				// Equals the number of Add calls in CreateToolboxItems, and the item positions run
				// from 1 to this value. Keep it in step whenever an item is added or removed.
				return 11;
			}
		}
        #endregion

		#region Public Methods

		/// <summary>
		/// Returns a collection of <see cref="ModelingToolboxItem"/> objects that may be registered with the ModelingPackage.  Tab names, icons, and filter strings are derived from the DSL's resources and the filter string constants of this class.
		/// </summary>
		/// <returns>  Returns an <see cref="IList&lt;ModelingToolboxItem&gt;"/>.</returns>
		/// <seealso cref="Microsoft.VisualStudio.Modeling.Design.ModelingToolboxItem"/>
		/// <seealso cref="Microsoft.VisualStudio.Modeling.Design.ModelingToolboxService.RegisterToolboxItem(ModelingToolboxItem,bool)"/>
		public virtual IList<ModelingToolboxItem> CreateToolboxItems()
		{
			// The list is filled inside the store and transaction scopes but returned after both
			// have been disposed.
			List<ModelingToolboxItem> toolboxItems = new List<ModelingToolboxItem>();
			
			// The store exists only to build element prototypes and is disposed when this block
			// ends.
			using (Store store = new Store(this.ServiceProvider))
			{
				// Both models must be loaded so that ElementFactory can resolve ids such as
				// ModelClass.DomainClassId. Without ClassDiagramsDomainModel those ids would be
				// unknown to the store.
				store.LoadDomainModels(typeof(CoreDesignSurfaceDomainModel), typeof(ClassDiagramsDomainModel));
				ResourceManager resMgr = ClassDiagramsDomainModel.SingletonResourceManager;

				// The culture is captured once, so every string and bitmap in a single call comes
				// from the same culture.
				CultureInfo ci = CultureInfo.CurrentUICulture;
				// Creating elements in a DSL store requires an open transaction.
				// CreateElementToolPrototype relies on this one.
				using(Transaction transaction = store.TransactionManager.BeginTransaction("CreateToolboxItems"))
				{
					// Arguments in order: item id, position, display name, bitmap, tab id,
					// localized tab name, F1 help keyword, tooltip, prototype and filters. The
					// Require filter on ToolboxFilterString limits the item to designers that
					// declare that same filter string.
					toolboxItems.Add(
						new ModelingToolboxItem(
							"ModelClassToolboxItem",
							1,
							resMgr.GetString("ModelClassToolboxItem", ci),
							(Bitmap)ImageHelper.GetImage(resMgr.GetObject("ModelClassToolboxBitmap", ci)),
							"Class DiagramsToolboxTab",
							resMgr.GetString("Class DiagramsToolboxTab", ci),
							"ModelClassF1Keyword",
							resMgr.GetString("ModelClassToolboxTooltip", ci),
							CreateElementToolPrototype(store, ModelClass.DomainClassId),
							new ToolboxItemFilterAttribute[] {
							new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require)
							}));
					// An element tool with position 2, built the same way as the first item but
					// for ModelAttribute.
					toolboxItems.Add(
						new ModelingToolboxItem(
							"AttributeToolboxItem",
							2,
							resMgr.GetString("AttributeToolboxItem", ci),
							(Bitmap)ImageHelper.GetImage(resMgr.GetObject("AttributeToolboxBitmap", ci)),
							"Class DiagramsToolboxTab",
							resMgr.GetString("Class DiagramsToolboxTab", ci),
							"AttributeF1Keyword",
							resMgr.GetString("AttributeToolboxTooltip", ci),
							CreateElementToolPrototype(store, ModelAttribute.DomainClassId),
							new ToolboxItemFilterAttribute[] {
							new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require)
							}));
					toolboxItems.Add(
						new ModelingToolboxItem(
							"ClassOperationToolboxItem",
							3,
							resMgr.GetString("ClassOperationToolboxItem", ci),
							(Bitmap)ImageHelper.GetImage(resMgr.GetObject("ClassOperationToolboxBitmap", ci)),
							"Class DiagramsToolboxTab",
							resMgr.GetString("Class DiagramsToolboxTab", ci),
							"ClassOperationF1Keyword",
							resMgr.GetString("ClassOperationToolboxTooltip", ci),
							CreateElementToolPrototype(store, ClassOperation.DomainClassId),
							new ToolboxItemFilterAttribute[] {
							new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require)
							}));
					// An element tool with position 4, for ModelInterface.
					toolboxItems.Add(
						new ModelingToolboxItem(
							"ModelInterfaceToolboxItem",
							4,
							resMgr.GetString("ModelInterfaceToolboxItem", ci),
							(Bitmap)ImageHelper.GetImage(resMgr.GetObject("ModelInterfaceToolboxBitmap", ci)),
							"Class DiagramsToolboxTab",
							resMgr.GetString("Class DiagramsToolboxTab", ci),
							"ModelInterfaceF1Keyword",
							resMgr.GetString("ModelInterfaceToolboxTooltip", ci),
							CreateElementToolPrototype(store, ModelInterface.DomainClassId),
							new ToolboxItemFilterAttribute[] {
							new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require)
							}));
					toolboxItems.Add(
						new ModelingToolboxItem(
							"InterfaceOperationToolboxItem",
							5,
							resMgr.GetString("InterfaceOperationToolboxItem", ci),
							(Bitmap)ImageHelper.GetImage(resMgr.GetObject("InterfaceOperationToolboxBitmap", ci)),
							"Class DiagramsToolboxTab",
							resMgr.GetString("Class DiagramsToolboxTab", ci),
							"InterfaceOperationF1Keyword",
							resMgr.GetString("InterfaceOperationToolboxTooltip", ci),
							CreateElementToolPrototype(store, InterfaceOperation.DomainClassId),
							new ToolboxItemFilterAttribute[] {
							new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require)
							}));
					// A connector tool. It has no prototype, and a second filter carries
					// AssociationFilterString with the default filter type. That string is what
					// distinguishes this item from the other connector tools.
					toolboxItems.Add(
						new ModelingToolboxItem(
							"AssociationToolboxItem",
							6,
							resMgr.GetString("AssociationToolboxItem", ci),
							(Bitmap)ImageHelper.GetImage(resMgr.GetObject("AssociationToolboxBitmap", ci)),
							"Class DiagramsToolboxTab",
							resMgr.GetString("Class DiagramsToolboxTab", ci),
							"ConnectAssociationF1Keyword",
							resMgr.GetString("AssociationToolboxTooltip", ci),
							(ElementGroupPrototype)null,
							new ToolboxItemFilterAttribute[] {
							new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require),
							new ToolboxItemFilterAttribute(AssociationFilterString)
							}));
					// A connector tool keyed by GeneralizationFilterString, again with a null
					// prototype.
					toolboxItems.Add(
						new ModelingToolboxItem(
							"GeneralizationToolboxItem",
							7,
							resMgr.GetString("GeneralizationToolboxItem", ci),
							(Bitmap)ImageHelper.GetImage(resMgr.GetObject("GeneralizationToolboxBitmap", ci)),
							"Class DiagramsToolboxTab",
							resMgr.GetString("Class DiagramsToolboxTab", ci),
							"GeneralizationF1Keyword",
							resMgr.GetString("GeneralizationToolboxTooltip", ci),
							(ElementGroupPrototype)null,
							new ToolboxItemFilterAttribute[] {
							new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require),
							new ToolboxItemFilterAttribute(GeneralizationFilterString)
							}));
					// Unlike the Association item, MultipleAssociation gets an element prototype,
					// so it is placed as an element rather than drawn as a connector.
					toolboxItems.Add(
						new ModelingToolboxItem(
							"MultipleAssociationToolboxItem",
							8,
							resMgr.GetString("MultipleAssociationToolboxItem", ci),
							(Bitmap)ImageHelper.GetImage(resMgr.GetObject("MultipleAssociationToolboxBitmap", ci)),
							"Class DiagramsToolboxTab",
							resMgr.GetString("Class DiagramsToolboxTab", ci),
							"MultipleAssociationF1Keyword",
							resMgr.GetString("MultipleAssociationToolboxTooltip", ci),
							CreateElementToolPrototype(store, MultipleAssociation.DomainClassId),
							new ToolboxItemFilterAttribute[] {
							new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require)
							}));
					// A connector tool keyed by AssociationClassRelationshipFilterString with a
					// null prototype.
					toolboxItems.Add(
						new ModelingToolboxItem(
							"AssociationClassRelationshipToolboxItem",
							9,
							resMgr.GetString("AssociationClassRelationshipToolboxItem", ci),
							(Bitmap)ImageHelper.GetImage(resMgr.GetObject("AssociationClassRelationshipToolboxBitmap", ci)),
							"Class DiagramsToolboxTab",
							resMgr.GetString("Class DiagramsToolboxTab", ci),
							"AssociationClassRelationshipF1Keyword",
							resMgr.GetString("AssociationClassRelationshipToolboxTooltip", ci),
							(ElementGroupPrototype)null,
							new ToolboxItemFilterAttribute[] {
							new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require),
							new ToolboxItemFilterAttribute(AssociationClassRelationshipFilterString)
							}));
					// An element tool for Comment at position 10.
					toolboxItems.Add(
						new ModelingToolboxItem(
							"CommentToolboxItem",
							10,
							resMgr.GetString("CommentToolboxItem", ci),
							(Bitmap)ImageHelper.GetImage(resMgr.GetObject("CommentToolboxBitmap", ci)),
							"Class DiagramsToolboxTab",
							resMgr.GetString("Class DiagramsToolboxTab", ci),
							"CommentF1Keyword",
							resMgr.GetString("CommentToolboxTooltip", ci),
							CreateElementToolPrototype(store, Comment.DomainClassId),
							new ToolboxItemFilterAttribute[] {
							new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require)
							}));
					// The last connector tool, keyed by CommentsReferenceTypesFilterString. Its
					// position of 11 matches DefaultToolboxTabToolboxItemsCount.
					toolboxItems.Add(
						new ModelingToolboxItem(
							"CommentsReferenceTypesToolboxItem",
							11,
							resMgr.GetString("CommentsReferenceTypesToolboxItem", ci),
							(Bitmap)ImageHelper.GetImage(resMgr.GetObject("CommentsReferenceTypesToolboxBitmap", ci)),
							"Class DiagramsToolboxTab",
							resMgr.GetString("Class DiagramsToolboxTab", ci),
							"CommentsReferenceTypesF1Keyword",
							resMgr.GetString("CommentsReferenceTypesToolboxTooltip", ci),
							(ElementGroupPrototype)null,
							new ToolboxItemFilterAttribute[] {
							new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require),
							new ToolboxItemFilterAttribute(CommentsReferenceTypesFilterString)
							}));
					// Undoes the elements created by CreateElementToolPrototype, because the store
					// only served to produce prototypes. The prototypes already held by the items
					// are what is returned.
					transaction.Rollback();
				}
			}
			// The items come back in the order they were added, which matches their positions 1 to
			// 11.
			return toolboxItems;
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Creates an <see cref="ElementGroupPrototype"/> for the ClassDiagrams modeling toolbox item.
		/// </summary>
		/// <param name="store">The <see cref="Store"/>.</param>
		/// <param name="domainClassId">Domain class Id from the domain model.</param>
		/// <returns>An ElementGroupPrototype.</returns>
		protected virtual ElementGroupPrototype CreateElementToolPrototype(Store store, Guid domainClassId)
		{
			// The caller must pass a store that has the domain model for domainClassId loaded and
			// has an open transaction. CreateToolboxItems provides both.
			ModelElement element = store.ElementFactory.CreateElement(domainClassId);
			// The group is tied to the store's default partition, which is the partition the
			// factory created the element in.
			ElementGroup group = new ElementGroup(store.DefaultPartition);
			group.AddGraph(element, true);
			// The prototype built from this group is the value each element tool item carries in
			// its prototype argument.
			return group.CreatePrototype();
		}

		#endregion
	}
	
	/// <summary>
	/// Provides helper methods and properties for working with DSL toolboxes.
	/// </summary>
	public class ClassDiagramsToolboxHelper : ClassDiagramsToolboxHelperBase
	{
		#region Constructors
		
		/// <summary>
		/// Initializes a new instance of the <see cref="ClassDiagramsToolboxHelper"/> class.
		/// </summary>
		/// <param name="serviceProvider">An object that implements <see cref="IServiceProvider"/> that provides services to the diagram.</param>
		/// <exception cref="ArgumentNullException">Service Provider must not be null.</exception>
		public ClassDiagramsToolboxHelper(IServiceProvider serviceProvider) : base (serviceProvider)
		{
		}
		
		#endregion
	}
}
