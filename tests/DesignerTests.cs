using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.Tests
{
	/// <summary>What each designer's tests start from: a store with its domain model and diagram rules on, as the host sets it up, gestures in transactions, and its toolbox.</summary>
	public abstract class DesignerTests
	{
		private readonly Type domainModel;
		private readonly Action<Store> enableDiagramRules;
		private readonly Func<IServiceProvider, IList<ModelingToolboxItem>> toolbox;
		private readonly System.ComponentModel.Design.ServiceContainer services = new System.ComponentModel.Design.ServiceContainer();
		protected readonly Store store;

		protected DesignerTests(Type domainModel, Action<Store> enableDiagramRules, Func<IServiceProvider, IList<ModelingToolboxItem>> toolbox)
		{
			this.domainModel = domainModel;
			this.enableDiagramRules = enableDiagramRules;
			this.toolbox = toolbox;
			store = NewStore(services);
		}

		protected Store NewStore(IServiceProvider serviceProvider = null)
		{
			Store s = new Store(serviceProvider ?? new System.ComponentModel.Design.ServiceContainer(), typeof(CoreDesignSurfaceDomainModel), domainModel);
			enableDiagramRules(s);
			return s;
		}

		protected void Do(Action action)
		{
			using (Transaction t = store.TransactionManager.BeginTransaction("test")) { action(); t.Commit(); }
		}

		protected IList<ModelingToolboxItem> Tools()
		{
			return toolbox(services);
		}

		/// <summary>The toolbox item a user picks by the name it shows, spaces left out, as the host does.</summary>
		protected ModelingToolboxItem Tool(string name)
		{
			return Tools().Single(i => string.Equals(i.DisplayName.Replace(" ", ""), name, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>The diagram the connector tools are dragged on.</summary>
		protected abstract Diagram OpenedDiagram { get; }

		protected bool ConnectWith(string tool, ModelElement source, ModelElement target)
		{
			return DiagramGestures.ConnectWith(OpenedDiagram, Tool(tool), source, target);
		}
	}
}
