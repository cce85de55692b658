using System;
using System.Linq;
using dratenix.Dsl;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;
using Xunit;

namespace dorbevo.Modelling.Tests
{
	public class DratenixDslTests
	{
		private readonly Store store = new Store(new System.ComponentModel.Design.ServiceContainer(), typeof(CoreDesignSurfaceDomainModel), typeof(dratenixDomainModel));
		private PersistentObjectModel model;

		private void Do(Action action)
		{
			using (Transaction t = store.TransactionManager.BeginTransaction("test")) { action(); t.Commit(); }
		}

		private PersistentObject Class(string name)
		{
			PersistentObject c = null;
			Do(() =>
			{
				if (model == null) model = new PersistentObjectModel(store) { Name = "Model" };
				c = new PersistentObject(store) { Name = name };
				model.PersistentObjects.Add(c);
			});
			return c;
		}

		private string[] Validate(ValidationCategories categories)
		{
			ValidationController controller = new ValidationController();
			controller.Validate(store, categories);
			return controller.ValidationMessages.Select(m => m.Code + ": " + m.Description).ToArray();
		}

		[Fact]
		public void ModelElementsAndLinksAreMadeAndNavigated()
		{
			PersistentObject order = Class("Order");
			Property id = null;
			Do(() => { id = new Property(store) { Name = "Id" }; order.Properties.Add(id); id.NameAndType = "Id : Int32"; });
			Assert.Same(model, order.PersistentObjectModel);
			Assert.Same(order, id.PersistentObjectBase);
			Assert.Equal(SupportedType.Int32, id.Type);
			Assert.Equal(new[] { order }, model.PersistentObjects.ToArray());
		}

		[Fact]
		public void ToolboxItemsMergeIntoTheirTargets()
		{
			var items = new dratenixToolboxHelper(store.ServiceProvider).CreateToolboxItems();
			Assert.Equal(9, items.Count);
			Func<string, ElementGroupPrototype> tool = id => items.Single(i => i.Id == id).Prototype;
			PersistentObject order = Class("Order");
			Do(() =>
			{
				Assert.NotNull(model.MergeElementGroupPrototype(tool("PersistentObjectToolToolboxItem")));
				Assert.NotNull(order.MergeElementGroupPrototype(tool("PropertyToolboxItem")));
				Assert.NotNull(order.MergeElementGroupPrototype(tool("MethodToolboxItem")));
				Assert.NotNull(model.MergeElementGroupPrototype(tool("PersistentRootObjectToolToolboxItem")));
			});
			Assert.Equal(2, model.PersistentObjects.Count);
			Assert.Equal("Property1", order.Properties.Single().Name);
			Assert.Single(order.Methods);
			Assert.NotNull(model.PersistentRootObject);
			Assert.False(model.CanMergeElementGroupPrototype(tool("PersistentRootObjectToolToolboxItem")));
			Assert.False(model.CanMergeElementGroupPrototype(tool("PropertyToolboxItem")));
		}

		[Fact]
		public void ConnectGivesAutomaticNamesAndRefuses()
		{
			PersistentObject order = Class("Order"), line = Class("Line");
			Association association = null;
			Do(() => association = (Association)ConnectAssociation.Connect(order, line));
			Assert.Equal(new[] { "Order", "Lines", "Order_associates_Lines" }, new[] { association.SourceRoleName, association.TargetRoleName, association.Name });
			Do(() => ConnectContainment.Connect(order, line));
			Assert.Equal("Order_contains_Lines", PersistentRelation.GetLinksToTargets(order).OfType<Containment>().Single().Name);
			Do(() => ConnectGeneralization.Connect(order, line));
			Assert.Same(order, line.Superclass);
			Assert.False(ConnectGeneralization.CanAcceptSourceAndTarget(order, line));
			Assert.False(ConnectAssociation.CanAcceptSourceAndTarget(order, model));
		}

		[Fact]
		public void RenamingAClassRenamesItsRelationsUnlessEditedByHand()
		{
			PersistentObject order = Class("Order"), line = Class("Line");
			Association association = null;
			Do(() => association = (Association)ConnectAssociation.Connect(order, line));
			Do(() => line.Name = "Item");
			Assert.Equal("Order_associates_Items", association.Name);
			Assert.Equal("Items", association.TargetRoleName);
			Do(() => association.TargetRoleName = "Positions");
			Assert.False(association.AutoTargetRoleName);
			Do(() => line.Name = "Entry");
			Assert.Equal("Positions", association.TargetRoleName);
			Assert.Equal("Order_associates_Entrys", association.Name);
		}

		[Fact]
		public void ValidationReportsErrorsAndAGeneralizationLoop()
		{
			PersistentObject a = Class("A"), b = Class("A"), c = Class(" ");
			Do(() =>
			{
				ConnectGeneralization.Connect(a, b);
				ConnectGeneralization.Connect(b, a);
				Property p = new Property(store) { Name = "" };
				a.Properties.Add(p);
				a.Methods.Add(new Method(store) { Name = "" });
			});
			string[] messages = Validate(ValidationCategories.Menu);
			Assert.Contains(messages, m => m.StartsWith("ValidateModelClassGeneralizationLoop"));
			Assert.Contains(messages, m => m.StartsWith("DSL0001"));
			Assert.Contains(messages, m => m.StartsWith("ClassDiagramError 10"));
			Assert.Contains(messages, m => m.StartsWith("ClassDiagramError 04"));
			Assert.Contains(messages, m => m.StartsWith("ClassDiagramError 03"));
			Assert.Contains(messages, m => m.StartsWith("ClassDiagramError 01") && m.Contains("'A'"));
		}

		[Fact]
		public void DeletingAClassDeletesWhatItOwnsAndItsLinks()
		{
			PersistentObject order = Class("Order"), line = Class("Line");
			Do(() =>
			{
				order.Properties.Add(new Property(store) { Name = "Id" });
				order.Methods.Add(new Method(store) { Name = "Save" });
				ConnectAssociation.Connect(order, line);
			});
			int before = store.ElementDirectory.AllElements.Count;
			Do(() => order.Delete());
			Assert.Equal(before - 7, store.ElementDirectory.AllElements.Count);
			Assert.False(line.IsDeleted);
			Assert.Empty(PersistentRelation.GetLinksToSources(line));
			Assert.Equal(new[] { line }, model.PersistentObjects.ToArray());
		}
	}
}
