/*
 * Drives the activity designer and checks the model elements and shapes that result. It covers
 * toolbox merges onto the diagram and into actor swimlanes, connector tools that make or refuse
 * flows, object flows and comment links, a save-and-load round trip, and files with mistakes.
 * Every test but the mistake one calls OpenDiagram first, because AddActor, Element and the
 * gestures work on the graph and diagram it creates. Load reads a saved file pair into a second
 * store whose description is compared with the first.
 */
using System;
using System.Linq;
using dorbevo.Modelling.ActivityDiagram;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;
using Xunit;
using static dorbevo.Modelling.Tests.DiagramGestures;
using static dorbevo.Modelling.Tests.ModelFiles;
using Task = dorbevo.Modelling.ActivityDiagram.Task;

namespace dorbevo.Modelling.Tests
{
	public class ActivityDiagramTests : DesignerTests
	{
		/// <summary>
		/// Hands the base class the activity domain model type, the method that enables its diagram
		/// rules, and a factory that builds the toolbox items from a service provider.
		/// </summary>
		public ActivityDiagramTests() : base(typeof(ActivityDomainModel), ActivityDomainModel.EnableDiagramRules, sp => new ActivityToolboxHelper(sp).CreateToolboxItems()) { }

		/// <summary>
		/// Both stay null until OpenDiagram runs; xUnit makes a new instance of the class for each
		/// test, so nothing carries over between tests.
		/// </summary>
		private FlowGraph graph;
		private ActivityDiagram.ActivityDiagram diagram;

		private void OpenDiagram()
		{
			Do(() => { graph = new FlowGraph(store) { Name = "Shop" }; diagram = new ActivityDiagram.ActivityDiagram(store.DefaultPartition); diagram.ModelElement = graph; });
		}

		private Actor AddActor(string name)
		{
			Actor actor = null;
			Do(() => { actor = new Actor(store) { Name = name }; graph.Actors.Add(actor); });
			return actor;
		}

		private T Element<T>(Actor actor, string name) where T : FlowElement
		{
			T element = null;
			// Built by reflection through a (Store, PropertyAssignment[]) constructor, which any T
			// used here must have. The empty array sets no properties, and the name is set before
			// the element joins the actor.
			Do(() => { element = (T)Activator.CreateInstance(typeof(T), store, new PropertyAssignment[0]); element.Name = name; actor.FlowElements.Add(element); });
			return element;
		}

		protected override Diagram OpenedDiagram { get { return diagram; } }

		[Fact]
		public void ToolsMergeOntoTheDiagramOrAnActorAndGetShapesInItsSwimlane()
		{
			OpenDiagram();
			var items = Tools();
			Assert.Equal(10, items.Count);
			// An actor comes first, because element tools merge into its swimlane and a Task is
			// refused on the diagram itself.
			Do(() => diagram.MergeElementGroupPrototype(Tool("Actor").Prototype));
			Actor clerk = graph.Actors.Single();
			ActorSwimLane lane = ShapeOf<ActorSwimLane>(clerk);
			// The tools are merged in this order, which both type lists below repeat, so those
			// lists check both the element made and the shape chosen for it.
			foreach (string tool in new[] { "Task", "StartPoint", "EndPoint", "MergeBranch", "Synchronization", "ObjectInState" })
				Do(() => Assert.NotNull(lane.MergeElementGroupPrototype(Tool(tool).Prototype)));
			Assert.Equal(new[] { typeof(Task), typeof(StartPoint), typeof(EndPoint), typeof(MergeBranch), typeof(Synchronization), typeof(ObjectInState) }, clerk.FlowElements.Select(e => e.GetType()).ToArray());
			Assert.Equal(new[] { typeof(TaskShape), typeof(StartShape), typeof(EndShape), typeof(MergeBranchShape), typeof(SyncBarShape), typeof(ObjectShape) }, clerk.FlowElements.Select(e => ShapeOf<ShapeElement>(e).GetType()).ToArray());
			Assert.All(clerk.FlowElements, e => Assert.Same(lane, ShapeOf<ShapeElement>(e).ParentShape));
			Do(() => diagram.MergeElementGroupPrototype(Tool("Comment").Prototype));
			Do(() => graph.Comments.Single().Description = "Check stock");
			Assert.Equal("Check stock", Text(ShapeOf<CommentBoxShape>(graph.Comments.Single()), "Comment"));
			Assert.False(diagram.CanMergeElementGroupPrototype(Tool("Task").Prototype));
			SyncBarShape bar = ShapeOf<SyncBarShape>(clerk.FlowElements.OfType<Synchronization>().Single());
			// Asked for a bar 2 wide and 0.5 high, the sync bar is expected to keep a height of
			// 0.1, checked to six decimals.
			Do(() => bar.AbsoluteBounds = new RectangleD(1, 1, 2, 0.5));
			Assert.Equal(0.1, bar.AbsoluteBounds.Height, 6);
			// An actor dropped on a lane goes to the graph, and its lane to the right of the last one.
			Do(() => Assert.NotNull(lane.MergeElementGroupPrototype(Tool("Actor").Prototype)));
			// With the first lane's right edge at R, the new lane is expected at (R, 0.5), 3 wide
			// and 8 high.
			Assert.Equal(new RectangleD(lane.AbsoluteBounds.Right, 0.5, 3, 8).ToString(), ShapeOf<ActorSwimLane>(graph.Actors.Last()).AbsoluteBounds.ToString());
		}

		[Fact]
		public void ConnectorToolsMakeFlowsObjectFlowsAndCommentLinksOrRefuse()
		{
			OpenDiagram();
			Actor clerk = AddActor("Clerk");
			StartPoint start = Element<StartPoint>(clerk, "Start");
			Task take = Element<Task>(clerk, "Take");
			EndPoint end = Element<EndPoint>(clerk, "End");
			ObjectInState order = Element<ObjectInState>(clerk, "Order");
			// The first flow from start to task is made. The same pair again, a flow out of an end
			// point, one back into a start point, and one from an object to itself are all
			// refused.
			Assert.True(ConnectWith("Flow", start, take));
			Assert.False(ConnectWith("Flow", start, take));
			Assert.False(ConnectWith("Flow", end, take));
			Assert.False(ConnectWith("Flow", take, start));
			// A link from a task to an object in state is made as an ObjectFlow, as the ObjectFlow
			// lookup below shows.
			Assert.True(ConnectWith("Flow", take, order));
			Assert.False(ConnectWith("Flow", order, order));
			Flow flow = Flow.GetLinks(start, take).Single();
			FlowConnector connector = ShapeOf<FlowConnector>(flow);
			Assert.Same(ShapeOf<NodeShape>(start), connector.FromShape);
			Do(() => flow.Guard = "in stock");
			Assert.Equal("in stock", Text(connector, "Guard"));
			Assert.Same(ShapeOf<NodeShape>(order), ShapeOf<ObjectFlowConnector>(ObjectFlow.GetLinks(take, order).Single()).ToShape);
			Comment note = null;
			Do(() => graph.Comments.Add(note = new Comment(store)));
			// Comment links go only from a comment and only once per subject, so the task ends up
			// as the note's only subject, shown by a single CommentConnector.
			Assert.True(ConnectWith("CommentLink", note, take));
			Assert.False(ConnectWith("CommentLink", note, take));
			Assert.False(ConnectWith("CommentLink", take, note));
			Assert.Equal(new FlowElement[] { take }, note.Subjects.ToArray());
			Assert.Single(PresentationViewsSubject.GetPresentation(CommentReferencesSubjects.GetLinks(note, take).Single()).OfType<CommentConnector>());
			// Deleting the actor removes its elements and, with the task, its flow, that flow's
			// connector and the note's link to it.
			Do(() => clerk.Delete());
			Assert.True(take.IsDeleted && flow.IsDeleted && connector.IsDeleted);
			Assert.Empty(note.Subjects);
		}

		/// <summary>Loads model and diagram into a new store in a serializing transaction of the caller's, as the designer's document does.</summary>
		private FlowGraph Load(string file, SerializationResult result, out Store loaded)
		{
			// A lambda cannot capture an out parameter, so the new store is also kept in the local
			// s.
			Store s = loaded = NewStore();
			return InLoadTransaction(s, () => ActivitySerializationHelper.Instance.LoadModelAndDiagram(result, s, file, file + ".diagram", null, new ValidationController()));
		}

		[Fact]
		public void AModelSavedAndLoadedAgainHasTheSameElementsLinksAndShapes()
		{
			OpenDiagram();
			Actor clerk = AddActor("Clerk"), store2 = AddActor("Store");
			StartPoint start = Element<StartPoint>(clerk, "Start");
			Task take = Element<Task>(clerk, "Take");
			MergeBranch check = Element<MergeBranch>(clerk, "Check");
			Synchronization fork = Element<Synchronization>(clerk, "Fork");
			EndPoint end = Element<EndPoint>(store2, "End");
			Task pack = Element<Task>(store2, "Pack");
			ObjectInState order = Element<ObjectInState>(store2, "Order");
			Do(() =>
			{
				take.Sort = TaskSort.SuperTask;
				take.NestedDiagram = "take.activity";
				// The state text holds an ampersand and quotes, which XML must escape, so the
				// round trip checks that they come back unchanged.
				order.State = "paid & \"sent\"";
				FlowBuilder.Connect(start, take);
				((Flow)FlowBuilder.Connect(take, check)).Guard = "x < 1";
				FlowBuilder.Connect(check, fork);
				FlowBuilder.Connect(fork, pack);
				FlowBuilder.Connect(pack, end);
				FlowBuilder.Connect(order, pack);
				Comment note = new Comment(store) { Name = "Note", Description = "Twice\na day" };
				graph.Comments.Add(note);
				CommentReferencesSubjectsBuilder.Connect(note, pack);
				ShapeOf<NodeShape>(pack).AbsoluteBounds = new RectangleD(1.25, 2.5, 2, 0.75);
			});
			string file = TempFile(".activity");
			SerializationResult saved = new SerializationResult(), loaded = new SerializationResult();
			ActivitySerializationHelper.Instance.SaveModelAndDiagram(saved, graph, file, diagram, file + ".diagram");
			Store other;
			FlowGraph copy = Load(file, loaded, out other);
			Assert.Empty(saved);
			Assert.Empty(loaded);
			Assert.Equal("Shop", copy.Name);
			Assert.Equal(Describe(store, ActivityDomainModel.DomainModelId), Describe(other, ActivityDomainModel.DomainModelId));
			// Equal descriptions would also pass if both stores had lost the object flow, so its
			// connector is looked for by name.
			Assert.Contains("ObjectFlowConnector", string.Join("\n", Describe(other, ActivityDomainModel.DomainModelId)));
			// Flow targets are written as monikers of graph, actor and task names: Shop, Store and
			// Pack give /Shop/Store/Pack.
			Assert.Contains("<taskMoniker name=\"/Shop/Store/Pack\" />", System.IO.File.ReadAllText(file));
		}

		[Theory]
		[InlineData("<flowGraph dslVersion='2.0.0.0' name='G' />", "version 2.0.0.0")]
		[InlineData("<flowGraph dslVersion='1.0.0.0' name='G'><actors><actor name='A'><flowElements><task name='T'><flowTo><flow><taskMoniker name='/G/A/Gone' /></flow></flowTo></task></flowElements></actor></actors></flowGraph>", "'/G/A/Gone'")]
		[InlineData("<flowGraph dslVersion='1.0.0.0' name='G'><actors><actor name='A'><flowElements><task name='T' /><task name='T' /></flowElements></actor></actors></flowGraph>", "AmbiguousMoniker")]
		public void AFileWithAMistakeGivesItsMessage(string content, string message)
		{
			string file = TempFile(".activity", content);
			SerializationResult result = new SerializationResult();
			Store loaded;
			Load(file, result, out loaded);
			ValidationController open = new ValidationController();
			open.Validate(loaded, ValidationCategories.Open); // after the load, as the host runs it
			// Load and validation messages are searched together as text, so a case passes
			// wherever its message comes from.
			Assert.Contains(result.Select(m => m.ToString()).Concat(open.ValidationMessages.Select(m => m.ToString())), m => m.Contains(message));
		}
	}
}
