namespace dorbevo.Modelling.StateDiagrams
{
	#region Using directives

	using System;
	using System.Collections;	
	using System.Collections.Generic;	
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Globalization;
	using System.Resources;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using Microsoft.Win32;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using dorbevo.Modelling.StateDiagrams;
	#endregion

	/// <summary>
	/// Provides helper routines for loading the toolbox for this DSL package.
	/// </summary>
	public abstract class StateDiagramsToolboxHelperBase
	{
        /// <summary>
        /// Filter name for DSL toolbox items
		/// <remarks>The number part of the name must match the version number of the assembly to avoid
		/// automated toolbox version filtering.</remarks>
        /// </summary>
        public const string ToolboxFilterString = "StateDiagrams.1.0";
		
		/// <summary>
		/// Filter name for undirected connection toolbox items
		/// <remarks>The number part of the name must match the version number of the assembly to avoid
		/// automated toolbox version filtering.</remarks>
		/// </summary>
		public const string FlowFilterString = "Flow.1.0";
		
		/// <summary>
		/// Filter name for undirected connection toolbox items
		/// <remarks>The number part of the name must match the version number of the assembly to avoid
		/// automated toolbox version filtering.</remarks>
		/// </summary>
		public const string CommentSubjectsFilterString = "CommentSubjects.1.0";

		/// <summary>
		/// Set only in the constructor and never null after it.
		/// </summary>
		private IServiceProvider sp;

        #region Constructors

        /// <summary>
		/// Creates a new StateDiagramsToolboxHelper for the specified service provider.
		/// </summary>
		/// <param name="serviceProvider">Service provider</param>
        protected StateDiagramsToolboxHelperBase(IServiceProvider serviceProvider)
		{
			// The provider is required because CreateToolboxItems hands it to each new Store.
			// Checking here makes a null fail at construction instead of later.
			if (serviceProvider == null)
			{
				throw new ArgumentNullException("serviceProvider");
			}			
			sp = serviceProvider;
		}

		#endregion
        #region Service provider property

        /// <summary>
        /// Gets the service provider this helper is using
        /// </summary>
        protected IServiceProvider ServiceProvider
        {
            get
            {
                return sp;
            }
        }
        #endregion

        /// <summary>
        /// Gets the name for the "StateChartsToolboxTab" tab as defined in the resources.
        /// </summary>
        public static string DefaultToolboxTabName
        {
            get
            {
                ResourceManager manager = StateDiagramsDomainModel.SingletonResourceManager;
                // Read on every access with the current UI culture, so the name follows culture
                // changes. ResourceManager.GetString returns null if the key is missing.
                return manager.GetString("StateChartsToolboxTab", CultureInfo.CurrentUICulture);
            }
        }
        /// <summary>
		/// Gets the number of toolbox items defined in the StateChartsToolboxTab tab by default.
		/// </summary>
		public static int DefaultToolboxTabToolboxItemsCount
		{
			get
			{
				// Must equal the number of items CreateToolboxItems adds to the
				// "StateChartsToolboxTab" tab, currently 8 (indexes 1 to 8). Update both together
				// when a tool is added or removed.
				return 8;
			}
		}
		/// <summary>
		/// Creates a toolbox items for this language.
		/// </summary>
		/// <returns>The list of toolbox items that were created.</returns>
		/// <remarks>This operation does not actually create toolbox, it just instantiates
		/// objects that can be added to the Toolbox, so that they can be used later for
		/// adding actually to the Toolbox.</remarks>
		public virtual IList<ModelingToolboxItem> CreateToolboxItems()
		{
		    List<ModelingToolboxItem> itemList = new List<ModelingToolboxItem>();
		    // A private store is created for each call and disposed at the end. Prototype building
		    // never touches a store that is open in a designer.
		    using (Store store = new Store(this.ServiceProvider))
		    {
		        // Both domain models must be loaded before the transaction. Otherwise the element
		        // factory cannot create State, StartPoint, EndPoint and the other classes whose
		        // ids are passed to CreateElementToolPrototype.
		        store.LoadDomainModels(typeof(CoreDesignSurfaceDomainModel), typeof(StateDiagramsDomainModel));
		        ResourceManager manager = StateDiagramsDomainModel.SingletonResourceManager;
		        // The culture is read once so every label, tooltip and bitmap in this call comes
		        // from the same culture, even if the UI culture changes midway.
		        CultureInfo culture = CultureInfo.CurrentUICulture;
		        // Element creation needs an open transaction. Element tools get a prototype and
		        // only the required ToolboxFilterString filter. The Flow and CommentSubjects
		        // connection tools pass a null prototype and add their own filter so connection
		        // tools can be told apart.
		        using (Transaction transaction = store.TransactionManager.BeginTransaction("CreateToolboxItems"))
		        {
					// Original name is "TaskToolboxItem", Index is "1"
		            itemList.Add(new ModelingToolboxItem("TaskToolboxItem", 1, manager.GetString("TaskToolboxItem", culture), (Bitmap)ImageHelper.GetImage(manager.GetObject("TaskToolboxBitmap", culture)), "StateChartsToolboxTab", manager.GetString("StateChartsToolboxTab", culture), "CreateTaskF1Keyword", manager.GetString("TaskToolboxTooltip", culture), CreateElementToolPrototype(store, State.DomainClassId), new ToolboxItemFilterAttribute(StateDiagramsToolboxHelperBase.ToolboxFilterString, ToolboxItemFilterType.Require)));
					// Original name is "StartPointToolboxItem", Index is "2"
		            itemList.Add(new ModelingToolboxItem("StartPointToolboxItem", 2, manager.GetString("StartPointToolboxItem", culture), (Bitmap)ImageHelper.GetImage(manager.GetObject("StartPointToolboxBitmap", culture)), "StateChartsToolboxTab", manager.GetString("StateChartsToolboxTab", culture), "CreateStartStateF1Keyword", manager.GetString("StartPointToolboxTooltip", culture), CreateElementToolPrototype(store, StartPoint.DomainClassId), new ToolboxItemFilterAttribute(StateDiagramsToolboxHelperBase.ToolboxFilterString, ToolboxItemFilterType.Require)));
					// Original name is "EndPointToolboxItem", Index is "3"
		            itemList.Add(new ModelingToolboxItem("EndPointToolboxItem", 3, manager.GetString("EndPointToolboxItem", culture), (Bitmap)ImageHelper.GetImage(manager.GetObject("EndPointToolboxBitmap", culture)), "StateChartsToolboxTab", manager.GetString("StateChartsToolboxTab", culture), "CreateFinalStateF1Keyword", manager.GetString("EndPointToolboxTooltip", culture), CreateElementToolPrototype(store, EndPoint.DomainClassId), new ToolboxItemFilterAttribute(StateDiagramsToolboxHelperBase.ToolboxFilterString, ToolboxItemFilterType.Require)));
					// Original name is "SynchronizationToolboxItem", Index is "4"
		            itemList.Add(new ModelingToolboxItem("SynchronizationToolboxItem", 4, manager.GetString("SynchronizationToolboxItem", culture), (Bitmap)ImageHelper.GetImage(manager.GetObject("SynchronizationToolboxBitmap", culture)), "StateChartsToolboxTab", manager.GetString("StateChartsToolboxTab", culture), "Synchronization", manager.GetString("SynchronizationToolboxTooltip", culture), CreateElementToolPrototype(store, Synchronization.DomainClassId), new ToolboxItemFilterAttribute(StateDiagramsToolboxHelperBase.ToolboxFilterString, ToolboxItemFilterType.Require)));
					// Original name is "FlowToolboxItem", Index is "5"
		            itemList.Add(new ModelingToolboxItem("FlowToolboxItem", 5, manager.GetString("FlowToolboxItem", culture), (Bitmap)ImageHelper.GetImage(manager.GetObject("FlowToolboxBitmap", culture)), "StateChartsToolboxTab", manager.GetString("StateChartsToolboxTab", culture), "ConnectFlowF1Keyword", manager.GetString("FlowToolboxTooltip", culture), null, new ToolboxItemFilterAttribute(StateDiagramsToolboxHelperBase.ToolboxFilterString, ToolboxItemFilterType.Require), new ToolboxItemFilterAttribute(StateDiagramsToolboxHelperBase.FlowFilterString)));
					// Original name is "CommentToolboxItem", Index is "6"
		            itemList.Add(new ModelingToolboxItem("CommentToolboxItem", 6, manager.GetString("CommentToolboxItem", culture), (Bitmap)ImageHelper.GetImage(manager.GetObject("CommentToolboxBitmap", culture)), "StateChartsToolboxTab", manager.GetString("StateChartsToolboxTab", culture), "CreateCommentF1Keyword", manager.GetString("CommentToolboxTooltip", culture), CreateElementToolPrototype(store, Comment.DomainClassId), new ToolboxItemFilterAttribute(StateDiagramsToolboxHelperBase.ToolboxFilterString, ToolboxItemFilterType.Require)));
					// Original name is "CommentSubjectsToolboxItem", Index is "7"
		            itemList.Add(new ModelingToolboxItem("CommentSubjectsToolboxItem", 7, manager.GetString("CommentSubjectsToolboxItem", culture), (Bitmap)ImageHelper.GetImage(manager.GetObject("CommentSubjectsToolboxBitmap", culture)), "StateChartsToolboxTab", manager.GetString("StateChartsToolboxTab", culture), "ConnectCommentSubjectsF1Keyword", manager.GetString("CommentSubjectsToolboxTooltip", culture), null, new ToolboxItemFilterAttribute(StateDiagramsToolboxHelperBase.ToolboxFilterString, ToolboxItemFilterType.Require), new ToolboxItemFilterAttribute(StateDiagramsToolboxHelperBase.CommentSubjectsFilterString)));
					// Original name is "ConditionStateToolboxItem", Index is "8"
		            itemList.Add(new ModelingToolboxItem("ConditionStateToolboxItem", 8, manager.GetString("ConditionStateToolboxItem", culture), (Bitmap)ImageHelper.GetImage(manager.GetObject("ConditionStateToolboxBitmap", culture)), "StateChartsToolboxTab", manager.GetString("StateChartsToolboxTab", culture), "ConditionState", manager.GetString("ConditionStateToolboxTooltip", culture), CreateElementToolPrototype(store, ConditionState.DomainClassId), new ToolboxItemFilterAttribute(StateDiagramsToolboxHelperBase.ToolboxFilterString, ToolboxItemFilterType.Require)));
                    // Rolling back undoes the elements created only to build the prototypes, so
                    // the store ends unchanged. The returned items keep their prototypes, and the
                    // store is disposed right after.
                    transaction.Rollback();
                }
            }
            // Items are in index order 1 to 8, and each entry's index matches its position in the
            // list plus one.
            return itemList;
		}

		/// <summary>
		/// Creates a Prototype for an element tool.
		/// </summary>
		/// <param name="store">Store for the prototype.</param>
		/// <param name="domainClassId">Domain class id for the element.</param>
		/// <returns>Created prototype.</returns>
		protected virtual ElementGroupPrototype CreateElementToolPrototype(Store store, Guid domainClassId)
        {
			// The element is created in the store passed in, so the caller must already hold an
			// open transaction on it. CreateToolboxItems does.
			ModelElement createdElement = store.ElementFactory.CreateElement(domainClassId);
			ElementGroup elementGroup = new ElementGroup(store.DefaultPartition);
			elementGroup.AddGraph(createdElement, true);
			// The prototype is taken from the group, so the tool can create a new instance of the
			// element each time it is used, independent of the element created here.
			return elementGroup.CreatePrototype();
		}
	}

    /// <summary>
    /// Helper class used to initialize toolbox in Visual Studio for this domain.
    /// </summary>
    public class StateDiagramsToolboxHelper : StateDiagramsToolboxHelperBase
    {
        #region Constructor

        /// <summary>
        /// Creates a new StateDiagramsToolboxHelper for the specified service provider.
        /// </summary>
        /// <param name="serviceProvider">Service provider</param>
        public StateDiagramsToolboxHelper(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }
        #endregion
    }
}
