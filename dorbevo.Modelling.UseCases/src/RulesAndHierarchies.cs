#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.UseCases
{
	#region Domain model rules
	
	/// <summary>
	/// The FixUpDiagram class is a rule executed when selected DomainModel classes are Inserted into the store, which corrects the corresponding shape(s) on diagram, and adds them if required.
	/// </summary>
	[RuleOn(typeof(Actor), FireTime = TimeToFire.TopLevelCommit, Priority=300020, InitiallyDisabled=true)] // ActorShape
	[RuleOn(typeof(Extend), FireTime = TimeToFire.TopLevelCommit, Priority=300100, InitiallyDisabled=true)] // ExtendConnector
	[RuleOn(typeof(CommentSubjects), FireTime = TimeToFire.TopLevelCommit, Priority=300100, InitiallyDisabled=true)] // CommentReferencesConnector
	[RuleOn(typeof(Association), FireTime = TimeToFire.TopLevelCommit, Priority=300100, InitiallyDisabled=true)] // AssociationConnector
	[RuleOn(typeof(UseCase), FireTime = TimeToFire.TopLevelCommit, Priority=300020, InitiallyDisabled=true)] // UseCaseShape
	[RuleOn(typeof(Comment), FireTime = TimeToFire.TopLevelCommit, Priority=300020, InitiallyDisabled=true)] // CommentShape
	[RuleOn(typeof(Include), FireTime = TimeToFire.TopLevelCommit, Priority=300100, InitiallyDisabled=true)] // IncludeConnector
	[RuleOn(typeof(Generalization), FireTime = TimeToFire.TopLevelCommit, Priority=300100, InitiallyDisabled=true)] // GeneralizationConnector
	internal sealed class FixUpDiagram : AddRule
	{
		/// <summary>
		/// Maintains the corresponding shape when a DomainModel class is added to the store.
		/// </summary>
		/// <param name="e">Event args</param>
		sealed public override void ElementAdded(ElementAddedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			ModelElement element = e.ModelElement;
			// Undo and Redo replay the add on an element that was deleted again later in the same
			// transaction, so no shape is made for it.
			if (element.IsDeleted)
			{
				// This occurs during Undo/Redo, the element has already been deleted.
				return;
			}
			ModelElement parent;
			// Links are placed by their end shapes; root elements are placed by the model that
			// owns them. Elements of any other type get no parent and so no shape.
			if (element is ElementLink)
			{
				parent = GetParentForRelationship((ElementLink)element);
			}
			#region Handle root elements
			else {
				if (element is UseCase)
				{
					parent = GetParentForUseCase((UseCase)element);
				}
				else
				{
					if (element is Actor)
					{
						parent = GetParentForActor((Actor)element);
					}
					else
					{
						if (element is Comment)
						{
							parent = GetParentForComment((Comment)element);
						}
						else parent = null;
					}
				}
			}
			#endregion
			
			// A null parent means the element is not yet embedded in a model or its ends lack
			// shapes; the fix-up is skipped, not failed.
			if (parent != null)
			{
				Diagram.FixUpDiagram(parent, element);
			}
		}
		
		#region Fixups determine parent of newly created elements
		
		/// <summary>
		///	This fixup method determines the parent diagram for new elements of type <see cref="Comment"/>.
		/// </summary>
		/// <param name="root"><see cref="Comment"/>, instance of the newly created element.</param>
		/// <returns>ModelElement</returns>
		public static UseCaseModel GetParentForComment(Comment root)
		{
			// Null while the comment is not yet embedded in a model, which makes ElementAdded skip
			// the fix-up.
			UseCaseModel useCaseModel = root.UseCaseModel;
			return useCaseModel;
		}

		/// <summary>
		/// This fixup method determines the parent diagram for newly created elements of type <see cref="UseCase"/>.
		/// </summary>
		/// <param name="root"><see cref = "UseCase"/>, instance of the newly added element.</param>
		///	<returns>ModelElement</returns>
		public static UseCaseModel GetParentForUseCase(UseCaseElement root)
		{
			// Null until the element is embedded, which makes ElementAdded skip the fix-up.
			UseCaseModel useCaseModel = root.UseCaseModel;
			return useCaseModel;
		}
		/// <summary>
		/// This fixup method determines the parent diagram for newly created elements of type <see cref="Actor"/>.
		/// </summary>
		/// <param name="root"><see cref = "Actor"/>, instance of the newly added element.</param>
		///	<returns>ModelElement</returns>
		public static UseCaseModel GetParentForActor(UseCaseElement root)
		{
			UseCaseModel useCaseModel = root.UseCaseModel;
			return useCaseModel;
		}
		
		#endregion // Fixups determine parent of newly created elements
		
		/// <summary>
		///	This fixup method determine the parent diagram for new connectors.
		/// </summary>
		private static ModelElement GetParentForRelationship(ElementLink elementLink)
		{
			ReadOnlyCollection<ModelElement> roles = elementLink.LinkedElements;
			// Only binary links are handled; any link with another role count yields null and gets
			// no connector.
			if (roles.Count == 2)
			{
				// A role player may already be a shape (links between shapes); otherwise the first
				// ShapeElement presenting that model element is used. Only the first match counts,
				// so an element shown on several diagrams resolves to whichever presentation is
				// listed first.
				ShapeElement fromShape = roles[0] as ShapeElement;
				if (fromShape == null)
				{
					LinkedElementCollection<PresentationElement> fromPresentation = PresentationViewsSubject.GetPresentation(roles[0]);
					foreach (PresentationElement p in fromPresentation)
					{
						ShapeElement s = p as ShapeElement;
						if (s != null)
						{
							fromShape = s;
							break;
						}
					}
				}
				
				ShapeElement toShape = roles[1] as ShapeElement;
				if (toShape == null)
				{
					LinkedElementCollection<PresentationElement> toPresentation = PresentationViewsSubject.GetPresentation(roles[1]);
					foreach (PresentationElement p in toPresentation)
					{
						ShapeElement s = p as ShapeElement;
						if (s != null)
						{
							toShape = s;
							break;
						}
					}
				}
				
				// If either end has no shape yet, no parent is returned and no connector is
				// created; the connector cannot be placed without both ends.
				if (fromShape == null || toShape == null)
				{
					return null;
				}
				
				ShapeElement fromParent = fromShape.ParentShape;
				ShapeElement toParent = toShape.ParentShape;
				// Looks for the lowest shape that is an ancestor of both ends. Each parent of the
				// source end is tested against every parent of the target end, walking outward, so
				// nested shapes (for example inside a swimlane) connect at their closest shared
				// container rather than the top diagram.
				while (fromParent != null)
				{
					for (ShapeElement p = toParent; p != null; p = p.ParentShape)
					{
						if (fromParent == p)
							goto FindDiagramParentForConnection;
					}
					fromParent = fromParent.ParentShape;
					// This check matches the target's direct parent against the next source parent
					// before the inner loop runs again, so the jump can happen one step early.
					if (fromParent == toParent)
						goto FindDiagramParentForConnection;
				}
				
				// Once a shared ancestor is found (or none is, leaving null), climb to the nearest
				// Diagram or SwimlaneShape so the connector belongs to a container that can host
				// it. The loop dereferences fromParent, so the search above must leave a non-null
				// shape whose ancestors include a Diagram or swimlane.
				FindDiagramParentForConnection:
				while (!(fromParent is Diagram || fromParent is SwimlaneShape))
				{
					fromParent = fromParent.ParentShape;
				}
				
				return fromParent.ModelElement;
			}
			return null;
		}
	}
	
	#endregion // Domain model rules
	
	#region DSL definition rules
	
	/// <summary>
	/// DecoratorPropertyChanged listens for the change of properties which are linked to text being drawn as decorators. It then updates the decorators.
	/// </summary>
	[RuleOn(typeof(Association), InitiallyDisabled=true)] // Fix up for Association.SourceMultiplicity -> SourceLabel
	[RuleOn(typeof(NamedElement), InitiallyDisabled=true)] // PropertyChangedRule targets for template Decorators
	internal sealed class DecoratorPropertyChanged : ChangeRule
	{
		/// <summary>
		/// The listener on ElementPropertyChanged which is triggered when properties linked to text decorators are updated.
		/// </summary>
		/// <param name="e">Event args.</param>
		public sealed override void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			// Only these three properties drive text decorators; other property changes are
			// ignored here. The Name change is pushed to actor shapes only, even though the rule
			// fires for every NamedElement.
			if (e.DomainProperty.Id == NamedElement.NameDomainPropertyId)
			{
				// Handle decorator 'Name'
				Decorator decorator = ActorShape.FindActorShapeDecorator("Name");
				// Null when the shape definition has no decorator of that name, in which case
				// nothing is refreshed.
				if (decorator != null)
				{
					decorator.UpdateDecoratorHostShapes(e.ModelElement, Actor.DomainClassId);
				}
			}
			else if (e.DomainProperty.Id == Association.SourceMultiplicityDomainPropertyId)
			{
				// Handle decorator 'SourceLabel'
				Decorator decorator = AssociationConnector.FindAssociationConnectorDecorator("SourceLabel");
				if (decorator != null)
				{
					decorator.UpdateDecoratorHostShapes(e.ModelElement, Association.DomainClassId);
				}
			}
			else if (e.DomainProperty.Id == Association.TargetMultiplicityDomainPropertyId)
			{
				// Handle decorator 'TargetLabel'
				Decorator decorator = AssociationConnector.FindAssociationConnectorDecorator("TargetLabel");
				if (decorator != null)
				{
					decorator.UpdateDecoratorHostShapes(e.ModelElement, Association.DomainClassId);
				}
			}
		}
	}

	/// <summary>
	/// ConnectorRolePlayerChanged is used to maintain connections between shapes. Shapes are dynamically connected and disconnected during autolayout. The rule maintains a connection between a connector and its attached shapes according to DSL definition.
	/// </summary>
	[RuleOn(typeof(Extend), FireTime=TimeToFire.TopLevelCommit, Priority=300100, InitiallyDisabled=true)] // ExtendConnector
	[RuleOn(typeof(Generalization), FireTime=TimeToFire.TopLevelCommit, Priority=300100, InitiallyDisabled=true)] // GeneralizationConnector
	[RuleOn(typeof(Include), FireTime=TimeToFire.TopLevelCommit, Priority=300100, InitiallyDisabled=true)] // IncludeConnector
	[RuleOn(typeof(Association), FireTime=TimeToFire.TopLevelCommit, Priority=300100, InitiallyDisabled=true)] // AssociationConnector
	[RuleOn(typeof(CommentSubjects), FireTime=TimeToFire.TopLevelCommit, Priority=300100, InitiallyDisabled=true)] // CommentReferencesConnector
	internal sealed class ConnectorRolePlayerChanged : RolePlayerChangeRule
	{

		/// <summary>
		/// Allows manipulation of links when source/target are updated
		/// </summary>
		/// <param name="e"></param>
		public override void RolePlayerChanged(RolePlayerChangedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			// One link may be drawn by several presentations, one per diagram, and each connector
			// is reattached on its own.
			ReadOnlyCollection<PresentationViewsSubject> presentations = PresentationViewsSubject.GetLinksToPresentation(e.ElementLink);
			foreach (PresentationViewsSubject subject in presentations)
			{
				BinaryLinkShape connector = subject.Presentation as BinaryLinkShape;
				if (connector != null)
				{
					UseCaseDiagram diagram = connector.Diagram as UseCaseDiagram;
					if (diagram != null)
					{
						#region Maintain connectivity during autolayout
						// A null new role player means the link lost an end, which happens after a
						// partial load; the connector is removed rather than left dangling.
						if (e.NewRolePlayer != null)
						{
							// Update the connection
							NodeShape fromShape, toShape;
							// End shapes are recomputed from the diagram, since the shapes the
							// connector was attached to may no longer present the new role
							// players.
							diagram.GetSourceAndTargetForConnector(
								connector,
								out fromShape,
								out toShape);
							if (fromShape != null &&
								toShape != null)
							{
								// Ends are assigned only when they differ, so unchanged connectors
								// raise no property changes and their routing is kept.
								if (!object.Equals(fromShape, connector.FromShape))
								{
									connector.FromShape = fromShape;
								}
								if (!object.Equals(connector.ToShape, toShape))
								{
									connector.ToShape = toShape;
								}
							}
							else
							{
								// Delete connector - failed to find an end shape
								connector.Delete();
							}
						}
						else
						{
							// Delete connector - created from incomplete deserialization
							connector.Delete();
						}
						#endregion // Maintain connectivity during autolayout
					}
				}
			}
		}
	}

	/// <summary>
	/// This class handles the serialization of the root element (NamedElement) as well as the instances of all derived classes.
	/// </summary>
	public class NamedElementSerializer : DomainClassXmlSerializer
	{
		/// <summary>
		/// Built lazily on first use and then reused for every later element. Keys are XML tag
		/// names, compared with the current culture's rules.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		
		#region XML Tag configuration
		
		/// <summary>
		/// Specifies the XML tag that should be used when serializing the handled element.
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Specifies the XML tag that should be used when serializing the handled element as a moniker.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Specifies the XML attribute that should be used when serializing the handled element as a simple reference.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}
		#endregion // XML Tag configuration
		
		#region Constructor
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public NamedElementSerializer()
			: base()
		{			
		}

		#endregion // Constructor
		
		/// <summary>
		/// Read the element from the reader.
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// This method will never be called because the element is abstract. This method will only be called on instances of the element.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Read the element's properties in from the attributes of the reader
		/// The XmlReader should be open to a node that represents a starting element tag.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Element to initialize</param>
		/// <param name="reader">XmlReader to read element properties from</param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			NamedElement instanceOfNamedElement = element as NamedElement;
			
			// Each property is read only while the load has not yet failed, so the first error
			// stops further assignments.
			if (!serializationContext.Result.Failed)
			{
				string dataString_Name = reader.GetAttribute("Name");
				if (dataString_Name != null)
				{
					string dataValue_Name;
					// Values that cannot be converted are reported as ignored and the property
					// keeps its default; loading continues.
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(dataString_Name), out dataValue_Name))
					{
						// Throws if the element is not a NamedElement, because the cast above
						// yields null.
						instanceOfNamedElement.Name = dataValue_Name;
					}
					else
					{
						UseCasesSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "Name", typeof(string), dataString_Name);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string dataString_description = reader.GetAttribute("description");
				if (dataString_description != null)
				{
					string dataValue_description;
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(dataString_description), out dataValue_description))
					{
						instanceOfNamedElement.Description = dataValue_description;
					}
					else
					{
						UseCasesSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "description", typeof(string), dataString_description);
					}
				}
			}
		}
		
		/// <summary>
		/// Read child ElementList elements from the reader.
		/// The XmlReader should be open and located on the first Element node after the starting element tag.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Element to read</param>
		/// <param name="reader">XmlReader to read element properties from</param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}	
		
		/// <summary>
		/// Determine if the reader is located at a node that this serializer can deserialize, and if so, create and fully deserialize the new instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to examine</param>
		/// <param name="partition">Partition new element should be assigned to.</param>
		/// <returns>The new model element or null if it was not created.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}

			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			if (partition == null)
			{
				throw new ArgumentNullException("partition");
			}

			ModelElement element = null;
			// Returns null, without advancing the reader, when the load has failed, at end of
			// input, or when not positioned on an element start tag.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string tagName = reader.LocalName;
				if (derivedClasses == null)
				{
					ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
				}
				DomainClassInfo derivedElement = null;
				// Only concrete descendants with a non-empty tag are in the table, so an unknown
				// tag yields null rather than an error.
				if (derivedClasses.TryGetValue(tagName, out derivedElement) && derivedElement != null)
				{
					NamedElementSerializer serializer = serializationContext.Directory.GetSerializer(derivedElement.Id) as NamedElementSerializer;
					element = serializer.CreateInstance(serializationContext, reader, partition);
				}
			}
			return element;
		}

		/// <summary>
		/// Creates the instance. Not supported because this method is only called on instances of the element which is abstract.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// This method will never be called because the element is abstract. This method will only be called on instances of the element.
			throw new NotSupportedException();
		}
		
		/// <summary>
		/// ConstructDerivedClassesLookupTable creates a lookup table of <see cref="string"/> - <see cref = "DomainClassInfo"/>, mapping node names to their domain class.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo myBaseElement = domainDataDirectory.GetDomainClass(NamedElement.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> descendants = myBaseElement.AllDescendants;
			
			if (descendants != null)
			{
				foreach (DomainClassInfo descendant in descendants)
				{
			      	Type type = descendant.ImplementationClass;
			      	// Abstract classes cannot be instantiated, so they get no tag entry.
			      	if (!type.IsAbstract)
			      	{
			      		DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(descendant.Id);
			      		if (derivedSerializer != null)
			      		{
			      			string derivedXmlTagName = derivedSerializer.XmlTagName;
			      			if (!string.IsNullOrEmpty(derivedXmlTagName))
			      			{
			      				// Add throws if two concrete descendants share a tag name, so tags
			      				// must be unique across the hierarchy.
			      				derivedClasses.Add(derivedXmlTagName, descendant);
			      			}
			      		}
			      	}
				}
			}
		}

		/// <summary>
		/// Determine if the reader is located at a node that this serializer can deserialize, and if so, create and initialize the new moniker instance.
		/// The <paramref name="reader"/> should be located on the starting element tag.
		/// </summary>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}

			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			if (sourceRolePlayer == null)
			{
				throw new ArgumentNullException("sourceRolePlayer");
			}

			if (partition == null)
			{
				throw new ArgumentNullException("partition");
			}

			Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string tagName = reader.LocalName;
				if (derivedClassMonikers == null)
				{
					ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
				}
				DomainClassInfo derivedElement = null;
				// Moniker lookup includes abstract descendants too, unlike the element table,
				// since references may be typed by any class with a moniker tag.
				if (derivedClassMonikers.TryGetValue(tagName, out derivedElement) && derivedElement != null)
				{
					NamedElementSerializer serializer = serializationContext.Directory.GetSerializer(derivedElement.Id) as NamedElementSerializer;
					moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
			}
			return moniker;
		}

		/// <summary>
		/// Create the instance and initialize properties on the moniker based on data found in the reader.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// MonikerAttributeName is empty for this abstract base; derived serializers supply the
			// real attribute name.
			string referenceValue = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			
			// A missing or empty reference is reported and skipped, so the link is not created.
			if (string.IsNullOrEmpty(referenceValue) == true)
			{
                UseCasesSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName); 
				return null;
			}
			
			DomainRelationshipXmlSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			
			Moniker moniker = relationshipSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, NamedElement.DomainClassId, referenceValue, partition.Store);
			// Location, line and column let a later failure to resolve the reference point at the
			// source of the XML.
			moniker.Location = serializationContext.Location;
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null)
			{
				moniker.Line = lineInfo.LineNumber;
				moniker.Column = lineInfo.LinePosition;
			}
			
			return moniker;
		}

		/// <summary>
		/// ConstructDerivedClassMonikersLookupTable creates a lookup table of <see cref="string"/> - <see cref = "DomainClassInfo"/> mapping node names to their domain class.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo myBaseElement = domainDataDirectory.GetDomainClass(NamedElement.DomainClassId);
			
			ReadOnlyCollection<DomainClassInfo> descendants = myBaseElement.AllDescendants;

			if (descendants != null)
			{
				foreach (DomainClassInfo descendant in descendants)
				{
			      		DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(descendant.Id);
			      		if (derivedSerializer != null)
			      		{
			      			string derivedMonikerTagName = derivedSerializer.MonikerTagName;
			      			if (!string.IsNullOrEmpty(derivedMonikerTagName))
			      			{
			      				derivedClassMonikers.Add(derivedMonikerTagName, descendant);
			      			}
			      		}
				}
			}
		}

		/// <summary>
		/// Write the passed in element as a Moniker element to the <paramref name="writer"/>.
		/// The XmlWriter should be located on a start element tag and should not move its position.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// This method will never be called because the element is abstract.  This method will only be called on instances of the element.
			UseCasesSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "NamedElement");
		}
		
		/// <summary>
		/// Serialize a NamedElement element, which will in turn serialize all properties and nested model elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to serialize.</param>
		/// <param name="writer">Xml Writer</param>
		/// <param name="rootElementSettings">Root element settings</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// This method will never be called because the element is abstract.  This method will only be called on instances of the element.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Write all properties of an element as attributes to an XmlWriter.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Element to write properties for</param>
		/// <param name="writer">XmlWriter to write properties to</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			NamedElement instanceOfNamedElement = element as NamedElement;
			
			if (!serializationContext.Result.Failed)
			{
				string value_Name = instanceOfNamedElement.Name;
				
				if (!serializationContext.Result.Failed)
				{
					// Name is always written, even when empty, so every element keeps a moniker
					// key.
					writer.WriteAttributeString("Name", value_Name);
				}
			}

			if (!serializationContext.Result.Failed)
			{
				string value_description = instanceOfNamedElement.Description;
				
				// Description is written only when non-empty; reading treats an absent attribute
				// as leaving the default.
				if (!serializationContext.Result.Failed && !string.IsNullOrEmpty(value_description))
				{
					writer.WriteAttributeString("description", value_description);
				}
			}
		}
		
		/// <summary>
		/// Write all ElementList child elements to an XmlWriter.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Element to serialize</param>
		/// <param name="writer">XmlWriter to write elements to</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}

		/// <summary>
		/// Return the Qualified Name used as a moniker for the specified element. It may be the same as the element's
		/// Name property. It should start with a '/' if it is a top-level element.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}

			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			NamedElement instanceOfNamedElement = element as NamedElement;
			string name = instanceOfNamedElement.Name;
			string parentQualifier = null;
			// The qualified name is built from the embedding chain. With no parent it is "/Name";
			// under a parent qualified as "/Model" it becomes "/Model/Name"; an unqualified parent
			// "Model" also gives "/Model/Name".
			ModelElement parent = DomainClassInfo.FindEmbeddingElement(instanceOfNamedElement);
			if (parent != null)
			{
				DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parent.GetDomainClass().Id);
				parentQualifier = parentSerializer.CalculateQualifiedName(directory, parent);
			}
			if (string.IsNullOrEmpty(parentQualifier))
			{
				 return string.Format(CultureInfo.CurrentCulture, "/{0}", name);
			}
			else if (SimpleMonikerResolver.IsFullyQualified(parentQualifier))
			{
				return string.Format(CultureInfo.CurrentCulture, "{0}/{1}", parentQualifier, name);
			}
			else
			{
				return string.Format(CultureInfo.CurrentCulture, "/{0}/{1}", parentQualifier, name);
			}
		}

		/// <summary>
		/// Return the moniker qualifier expected by the moniker resolver for the specified moniker.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}

			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			NamedElement instanceOfNamedElement = element as NamedElement;
			// The qualifier comes from the topmost embedding element, and is empty when the
			// element is not embedded.
			ModelElement parent = DomainClassInfo.FindEmbeddingElement(instanceOfNamedElement);
			if (parent != null)
			{
				DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parent.GetDomainClass().Id);
				return parentSerializer.GetMonikerQualifier(directory, parent);
			}
			return string.Empty;
		}
	}
	#endregion // DSL definition rules
}
#pragma warning restore 1591
