/*
 * Drives the component designer and checks the model and shapes that result. It covers toolbox
 * merges onto the diagram and into component shapes, and connection, generalization and comment
 * tools with their refusals. It also covers shapes that follow the model and keep nested
 * components inside their parent, copying a component, a save-and-load round trip, files with
 * mistakes, and the text-template directive processor. A child is made by AddComponent in the
 * model and by Nest on the diagram. The model tests call OpenDiagram first, because the helpers
 * work on the model and diagram it creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dorbevo.Modelling.Components;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;
using Xunit;
using static dorbevo.Modelling.Tests.DiagramGestures;
using static dorbevo.Modelling.Tests.ModelFiles;
using static dorbevo.Modelling.Tests.TextTemplates;

namespace dorbevo.Modelling.Tests
{
	public class ComponentsTests : DesignerTests
	{
		/// <summary>
		/// Hands the base class the components domain model type, its diagram-rule method and a
		/// factory for its toolbox items.
		/// </summary>
		public ComponentsTests() : base(typeof(ComponentsDesignerDomainModel), ComponentsDesignerDomainModel.EnableDiagramRules, sp => new ComponentsDesignerToolboxHelper(sp).CreateToolboxItems()) { }

		/// <summary>
		/// Both stay null until OpenDiagram runs; xUnit makes a new instance of the class for each
		/// test.
		/// </summary>
		private ComponentModel model;
		private ComponentDiagram diagram;

		private void OpenDiagram()
		{
			Do(() => { model = new ComponentModel(store) { Name = "Shop" }; diagram = new ComponentDiagram(store.DefaultPartition); diagram.ModelElement = model; });
		}

		private Component AddComponent(string name, Component parent = null)
		{
			Component component = null;
			// Every component joins the model's Components, and a child is also added to its
			// parent's Children, so it is listed in both.
			Do(() => { component = new Component(store) { Name = name }; model.Components.Add(component); if (parent != null) parent.Children.Add(component); });
			return component;
		}

		/// <summary>On the diagram a component is a child while its shape lies inside its parent's: the parent is made large and the child placed in it.</summary>
		private void Nest(Component child, Component parent)
		{
			// The parent at (1,1), 4 by 3, spans x 1 to 5 and y 1 to 4. The child at (2,2), 1 by
			// 0.5, spans x 2 to 3 and y 2 to 2.5, well inside it.
			Do(() => ShapeOf<NodeShape>(parent).AbsoluteBounds = new RectangleD(1, 1, 4, 3));
			Do(() => ShapeOf<NodeShape>(child).AbsoluteBounds = new RectangleD(2, 2, 1, 0.5));
		}

		private T Port<T>(Component owner, string name) where T : ComponentPort
		{
			T port = null;
			// Made by reflection through a (Store, PropertyAssignment[]) constructor, named, and
			// then added to the owner's Ports.
			Do(() => { port = (T)Activator.CreateInstance(typeof(T), store, new PropertyAssignment[0]); port.Name = name; owner.Ports.Add(port); });
			return port;
		}

		protected override Diagram OpenedDiagram { get { return diagram; } }

		[Fact]
		public void ToolsMergeOntoTheDiagramOrIntoAComponent()
		{
			OpenDiagram();
			Assert.Equal(7, Tools().Count);
			Do(() => diagram.MergeElementGroupPrototype(Tool("Component").Prototype));
			Do(() => diagram.MergeElementGroupPrototype(Tool("Comment").Prototype));
			Component shop = model.Components.Single();
			ComponentShape shape = ShapeOf<ComponentShape>(shop);
			// The component's shape is enlarged to 4 by 3 before the port and component tools are
			// merged into it.
			Do(() => shape.AbsoluteBounds = new RectangleD(1, 1, 4, 3));
			Do(() => shape.MergeElementGroupPrototype(Tool("InPort").Prototype));
			Do(() => shape.MergeElementGroupPrototype(Tool("OutPort").Prototype));
			Do(() => shape.MergeElementGroupPrototype(Tool("Component").Prototype));
			// Ports land in Ports in merge order. The component dropped on the shape joins both
			// the model's Components and the shop's Children.
			Assert.Equal(new[] { typeof(InPort), typeof(OutPort) }, shop.Ports.Select(p => p.GetType()).ToArray());
			Assert.Equal(2, model.Components.Count);
			Assert.Equal(new[] { model.Components[1] }, shop.Children.ToArray());
			Assert.Same(shape, ShapeOf<InPortShape>(shop.Ports[0]).ParentShape);
			Assert.Single(model.Comments);
			// Ports cannot be merged onto the diagram itself.
			Assert.False(diagram.CanMergeElementGroupPrototype(Tool("InPort").Prototype));
		}

		[Fact]
		public void ConnectorToolsFollowTheBuildersRules()
		{
			OpenDiagram();
			// Cart is shop's child in the model and lies inside shop's shape, while till stands on
			// its own.
			Component shop = AddComponent("Shop"), cart = AddComponent("Cart", shop), till = AddComponent("Till");
			Nest(cart, shop);
			InPort shopIn = Port<InPort>(shop, "ShopIn"), cartIn = Port<InPort>(cart, "CartIn"), tillIn = Port<InPort>(till, "TillIn");
			OutPort shopOut = Port<OutPort>(shop, "ShopOut"), cartOut = Port<OutPort>(cart, "CartOut"), tillOut = Port<OutPort>(till, "TillOut");
			Assert.True(ConnectWith("Connection", shopIn, cartIn));   // down to a child
			Assert.True(ConnectWith("Connection", cartOut, shopOut)); // up to the parent
			Assert.True(ConnectWith("Connection", shopOut, tillIn));  // across
			Assert.False(ConnectWith("Connection", shopOut, tillIn)); // once
			Assert.False(ConnectWith("Connection", tillIn, tillOut)); // a leaf's in-port starts nothing
			// Cart's in-port cannot lead to till's in-port.
			Assert.False(ConnectWith("Connection", cartIn, tillIn));
			// The connection from shopOut to tillIn is drawn as an AssociationLink starting at the
			// out-port's shape.
			Assert.Same(ShapeOf<NodeShape>(shopOut), ShapeOf<AssociationLink>(Connection.GetLinksToTargets(shopOut).Single()).FromShape);
			Assert.True(ConnectWith("Generalization", till, cart)); // drag from the subclass
			Assert.Same(cart, till.Superclass);
			// With cart as its superclass, till cannot also take shop.
			Assert.False(ConnectWith("Generalization", till, shop));
			Comment note = null;
			Do(() => model.Comments.Add(note = new Comment(store)));
			// A comment can have a port as its subject, once per pair, and a link from a component
			// to a comment is refused.
			Assert.True(ConnectWith("CommentConnector", note, tillOut));
			Assert.False(ConnectWith("CommentConnector", note, tillOut));
			Assert.False(ConnectWith("CommentConnector", till, note));
			Assert.Equal(new Commentable[] { tillOut }, note.Subjects.ToArray());
			Assert.Single(diagram.NestedChildShapes.OfType<GeneralizationLink>());
			Assert.Single(diagram.NestedChildShapes.OfType<CommentLink>());
		}

		[Fact]
		public void ShapesFollowTheModelAndNestedComponentsStayInsideTheirParent()
		{
			OpenDiagram();
			Component shop = AddComponent("Shop");
			NodeShape outer = ShapeOf<ComponentShape>(shop);
			Do(() => outer.AbsoluteBounds = new RectangleD(1, 1, 4, 3));
			Component cart = AddComponent("Cart", shop);
			NodeShape inner = ShapeOf<ComponentShape>(cart);
			Do(() => inner.AbsoluteBounds = new RectangleD(2, 2, 1, 0.5));
			// Moving outer from (1,1) to (3,1.5) shifts it by (2,0.5), so inner's corner goes from
			// (2,2) to (4,2.5), with its size kept.
			Do(() => outer.AbsoluteBounds = new RectangleD(3, 1.5, 4, 3));
			Assert.Equal(new RectangleD(4, 2.5, 1, 0.5), inner.AbsoluteBounds); // moved along with its parent
			Assert.Same(shop, cart.Parent);
			// Asked to shrink to 1 by 0.5, the parent must still hold the child, whose bounds
			// reach x 5 and y 3.
			Do(() => outer.AbsoluteBounds = new RectangleD(3, 1.5, 1, 0.5));
			Assert.True(outer.AbsoluteBounds.Contains(inner.AbsoluteBounds)); // the parent cannot shrink below its child
			Do(() => shop.Name = "Store");
			Assert.Equal("Store", Text(outer, "Name"));
			OutPort pay = Port<OutPort>(cart, "Pay");
			InPort take = Port<InPort>(shop, "Take");
			// The connection from shop's in-port to a new in-port on cart gets the source role
			// name from, which its link must show.
			Do(() => ((Connection)ConnectionBuilder.Connect(take, Port<InPort>(cart, "In"))).SourceRoleName = "from");
			Assert.Equal("from", Text(ShapeOf<AssociationLink>(Connection.GetLinksToSources(cart.Ports.Last()).Single()), "SourceRoleName"));
			AddComponent("Bank");
			Do(() => outer.Location = new PointD(3.5, 1.5));
			Assert.True(ShapeOf<AssociationLink>(Connection.GetLinksToSources(cart.Ports.Last()).Single()).ZOrder > inner.ZOrder); // links stay on top of the moved shapes
			// Deleting cart deletes its ports and shape, takes the connection away from take, and
			// leaves no AssociationLink on the diagram.
			Do(() => cart.Delete());
			Assert.True(pay.IsDeleted && inner.IsDeleted);
			Assert.Empty(take.Targets);
			Assert.Empty(diagram.NestedChildShapes.OfType<AssociationLink>());
			// A component added onto the diagram goes to a grid spot that no shape covers, so it is no child of a large one.
			Do(() => outer.AbsoluteBounds = new RectangleD(0.5, 0.5, 9, 6));
			// Outer now spans x 0.5 to 9.5 and y 0.5 to 6.5, yet Depot is expected to have no
			// parent, and shop no children.
			Component depot = AddComponent("Depot");
			Assert.Null(depot.Parent);
			Assert.Empty(shop.Children);
		}

		[Fact]
		public void CopyingAComponentTakesItsPortsButNotItsChildrenAndTwoOfOneNameAreReportedOnOpen()
		{
			OpenDiagram();
			Component shop = AddComponent("Shop"), cart = AddComponent("Cart", shop);
			Port<InPort>(shop, "Take");
			// The model's copy closure names no role: a copy of Shop takes what it embeds, but not its references.
			ElementGroup group = new ElementGroup(store.DefaultPartition);
			group.AddGraph(shop, true);
			// Merging the prototype into the model adds a copy of shop as a third component, next
			// to shop and cart.
			Do(() => Assert.NotNull(model.MergeElementGroupPrototype(group.CreatePrototype())));
			Component copy = model.Components.Last();
			Assert.Equal(3, model.Components.Count);
			Assert.Equal("Shop", copy.Name);
			Assert.Equal(new[] { "Take" }, copy.Ports.Select(p => p.Name).ToArray()); // embedded, so copied
			Assert.Empty(copy.Children);
			ValidationController controller = new ValidationController();
			// Two components named Shop give an AmbiguousMoniker message under Open validation.
			controller.Validate(store, ValidationCategories.Open);
			Assert.Contains(controller.ValidationMessages, m => m.Code == "AmbiguousMoniker" && m.Description.Contains("Shop"));
			// Validate clears the controller's earlier messages, so this checks the Menu run
			// alone, and no rule in it reports the duplicate name.
			controller.Validate(store, ValidationCategories.Menu);
			Assert.Empty(controller.ValidationMessages);
		}

		/// <summary>Loads model and diagram into a new store inside a transaction of the caller's, as the designer's document does.</summary>
		private ComponentModel Load(string file, SerializationResult result, out Store loaded)
		{
			// A lambda cannot capture an out parameter, so the new store is also kept in the local
			// s.
			Store s = loaded = NewStore();
			return InLoadTransaction(s, () => ComponentsDesignerSerializationHelper.Instance.LoadModelAndDiagram(result, s, file, file + ".diagram", null, new ValidationController()));
		}

		[Fact]
		public void AModelSavedAndLoadedAgainHasTheSameElementsLinksAndShapes()
		{
			OpenDiagram();
			Component shop = AddComponent("Shop");
			// Shop's shape is enlarged before cart is added as its child, and cart's shape is then
			// placed inside it.
			Do(() => ShapeOf<NodeShape>(shop).AbsoluteBounds = new RectangleD(1, 1, 4, 3));
			Component cart = AddComponent("Cart", shop), basket = AddComponent("Basket");
			InPort take = Port<InPort>(shop, "Take"), add = Port<InPort>(cart, "Add");
			OutPort done = Port<OutPort>(cart, "Done"), pay = Port<OutPort>(shop, "Take"); // references tell an in and an out port of one name apart
			Do(() =>
			{
				ShapeOf<NodeShape>(cart).AbsoluteBounds = new RectangleD(1.5, 1.5, 1.5, 0.5);
				shop.Kind = "service";
				// ConnectionBuilder returns the new link, cast to Connection to set its role
				// names; the target role name holds characters that XML must escape.
				Connection c = (Connection)ConnectionBuilder.Connect(take, add);
				c.SourceRoleName = "in";
				c.TargetRoleName = "<item> & \"more\"";
				ConnectionBuilder.Connect(done, pay);
				GeneralizationBuilder.Connect(cart, basket);
				Comment note = new Comment(store) { Name = "Note", Description = "Twice\na day" };
				model.Comments.Add(note);
				// The comment's subjects are a component and a port.
				note.Subjects.Add(shop);
				note.Subjects.Add(pay);
			});
			string file = TempFile(".components");
			SerializationResult saved = new SerializationResult(), loaded = new SerializationResult();
			ComponentsDesignerSerializationHelper.Instance.SaveModelAndDiagram(saved, model, file, diagram, file + ".diagram");
			Store other;
			ComponentModel copy = Load(file, loaded, out other);
			Assert.Empty(saved);
			Assert.Empty(loaded);
			Assert.Equal("Shop", copy.Name);
			Assert.Equal(Describe(store, ComponentsDesignerDomainModel.DomainModelId), Describe(other, ComponentsDesignerDomainModel.DomainModelId));
			// An in-port moniker is the model, component and port names: Shop, Cart and Add give
			// /Shop/Cart/Add, with no level for cart's parent.
			Assert.Contains("<inPortMoniker name=\"/Shop/Cart/Add\" />", System.IO.File.ReadAllText(file));
		}

		[Theory]
		[InlineData("<componentModel xmlns='http://www.componentdesigner.example/dsltools/Components' dslVersion='2.0.0.0' name='M' />", "2.0.0.0")]
		[InlineData("<componentModel xmlns='http://www.componentdesigner.example/dsltools/Components' dslVersion='1.0.0.0' name='M'><components><componentModelHasComponents><component name='A'><subclasses><componentMoniker name='/M/Gone' /></subclasses></component></componentModelHasComponents></components></componentModel>", "/M/Gone")]
		public void AFileWithAMistakeGivesItsMessage(string content, string message)
		{
			SerializationResult result = new SerializationResult();
			Store loaded;
			Load(TempFile(".components", content), result, out loaded);
			Assert.Contains(result, m => m.ToString().Contains(message));
		}

		[Fact]
		public void TemplateProcessingIsRefusedWithoutTheProEditionAndGeneratesTheLoadingCode()
		{
			TAComponentsDirectiveProcessor processor = new TAComponentsDirectiveProcessor();
			Assert.True(processor.IsDirectiveSupported("tacomponents"));
			AssertRefusedWithoutTheProEdition(processor);
			string file = TempFile(".components");
			// Generates code for directive TAComponents with root ComponentModel and open as the
			// only validation category.
			string code = GeneratedCode(processor, "TAComponents", "ComponentModel", file, "open");
			Assert.Contains("private dorbevo.Modelling.Components.ComponentModel modelValue;", code);
			Assert.Contains("this.AddDomainModel(typeof(dorbevo.Modelling.Components.ComponentsDesignerDomainModel));", code);
			// The model file is written in as a literal, the diagram file name comes from a
			// generated variable, and the validation controller argument is null.
			Assert.Contains("ComponentsDesignerSerializationHelper.Instance.LoadModelAndDiagram(serializationResult, this.Store, \"" + file + "\", TAComponentsdiagramFileName, null, null);", code);
			Assert.Contains("this.ValidateStore(\"open\", this.Errors);", code);
		}
	}
}
