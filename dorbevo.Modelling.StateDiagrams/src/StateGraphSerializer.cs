/*
 * Reads and writes a StateGraph model element as XML: the root element with its dslVersion check
 * and optional schema validation, the targetClass attribute, the embedded comments and
 * flowElements children, and name-based monikers that refer to a graph. Reading enters at
 * ReadRootElement, which checks the version, may wrap the reader in a validating reader, and hands
 * off to Read. Read pulls attributes, then child elements through ReadElements and
 * ReadChildElements, which dispatch on container tags to per-relationship loops that create
 * children through serializers taken from the context's directory. Writing mirrors this path from
 * WriteRootElement through Write, WritePropertiesAsAttributes, WriteElements and
 * WriteChildElements. Two lazily built tables map XML tag names to descendant domain classes so
 * that creation of instances and monikers can be passed to a subclass serializer. Most steps check
 * serializationContext.Result.Failed and stop further work once an error has been recorded.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// Serializer for StateGraph; each read and write override calls the NamedElementSerializer
	/// base first, so inherited properties are handled before the targetClass attribute and the two
	/// child collections.
	/// </summary>
	public class StateGraphSerializer : NamedElementSerializer
	{
		/// <summary>
		/// Maps element tag names of non-abstract StateGraph descendants to their domain class,
		/// using a case-sensitive current-culture comparison; it stays null until TryCreateInstance
		/// first meets a tag other than XmlTagName, and is then built once and kept for the life of
		/// this serializer.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses = null;
		
		/// <summary>
		/// This method is called when the root element has been found. It calls ReadPropertiesFromAttributes and ReadElements on the first element which inherits from ModelElement.
		/// </summary>
		public override void ReadRootElement(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader, ISchemaResolver schemaResolver)
		{
			if (null == serializationContext)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (null == reader)
			{
				throw new ArgumentNullException("reader");
			}
			// CheckVersion only records messages on the context; the Failed test below decides
			// whether reading goes on after a version problem.
			CheckVersion(serializationContext, reader);
			if (!serializationContext.Result.Failed)
			{
				if (null != schemaResolver)
				{
					string targetNamespace = reader.NamespaceURI;
					if (!string.IsNullOrEmpty(targetNamespace))
					{
						// Only the first resolved location is used; with several candidates an
						// ambiguity message is recorded first, and reading still goes ahead
						// against schemaLocations[0].
						IList<string> schemaLocations = schemaResolver.ResolveSchema(targetNamespace);
						if (null != schemaLocations && 0 < schemaLocations.Count)
						{
							if (1 < schemaLocations.Count)
							{
								StateDiagramsSerializationBehaviorSerializationMessages.AmbiguousSchema(serializationContext, reader, targetNamespace, schemaLocations[0]);
							}
							// The schema set shares the reader's NameTable so names atomized by
							// the schema and by the document compare as the same strings.
							System.Xml.Schema.XmlSchemaSet schemaSet = new System.Xml.Schema.XmlSchemaSet(reader.NameTable);
							schemaSet.Add(targetNamespace, schemaLocations[0]);
							System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
							// Auto lets the wrapping reader accept input that is already
							// positioned on the root element rather than at the start of a
							// document.
							settings.ConformanceLevel = System.Xml.ConformanceLevel.Auto;
							settings.ValidationType = System.Xml.ValidationType.Schema;
							settings.Schemas = schemaSet;
							StateDiagramsSerializationBehaviorSchemaValidationCallback validationCallback = new StateDiagramsSerializationBehaviorSchemaValidationCallback(serializationContext);
							// Routing validation events to the handler turns them into context
							// messages; with no handler attached, XmlReader throws on schema
							// errors instead.
							settings.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler(validationCallback.Handler);

							using (System.Xml.XmlReader schemaValidatingReader = System.Xml.XmlReader.Create(reader, settings))
							{
								// The callback is given the validating reader only after Create
								// returns, so its messages report that reader's current position.
								validationCallback.Reader = schemaValidatingReader;
								Read(serializationContext, element, schemaValidatingReader);
							}
							// Returning here keeps the unvalidated Read below from consuming the
							// same root element a second time.
							return;
						}
						// A namespace with no schema found is reported and then read without
						// validation; a null resolver or an empty namespace falls through to the
						// same read with no message.
						StateDiagramsSerializationBehaviorSerializationMessages.NoSchema(serializationContext, reader, targetNamespace);
					}
				}
				Read(serializationContext, element, reader);
			}
		}
		
		private static void CheckVersion(SerializationContext serializationContext, System.Xml.XmlReader reader)
		{
			System.Version expectedDslVersion = new System.Version("1.0.0.0");
			string dslVersionString = reader.GetAttribute("dslVersion");
			if (dslVersionString != null)
			{
				try
				{
					// Version throws ArgumentException for fewer than two parts or a negative
					// part, FormatException for a non-numeric part and OverflowException for a
					// part too large for an int; all three are reported as the same invalid-value
					// message instead of ending the read.
					System.Version dslVersion = new System.Version(dslVersionString);
					if(dslVersion != expectedDslVersion)
					{
						StateDiagramsSerializationBehaviorSerializationMessages.VersionMismatch(serializationContext, reader, expectedDslVersion, dslVersion);
					}
				}
				catch (ArgumentException)
				{
					StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(System.Version), dslVersionString);
				}
				catch (FormatException) // thrown by version
				{
					StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(System.Version), dslVersionString);
				}
				catch (OverflowException) // thrown by version
				{
					StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(System.Version), dslVersionString);
				}
			}
		}
		
		/// <summary>
		/// This method is called to write the root element. It calls WritePropertiesAsAttributes and WriteElements on the first element which inherits from ModelElement.
		/// </summary>
		public override void WriteRootElement(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			if (null == serializationContext)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (null == element)
			{
				throw new ArgumentNullException("element");
			}
			if (null == writer)
			{
				throw new ArgumentNullException("writer");
			}
			
			// The version written here is the same value CheckVersion expects when reading, so the
			// two must be changed together for saved files to load without a mismatch message.
			RootElementSettings settings = new RootElementSettings();
			settings.SchemaTargetNamespace = "http://schemas.example/dsltools/State";
			settings.Version = new System.Version("1.0.0.0");
			// Write uses these settings to put the namespace and the dslVersion attribute on the
			// root tag.
			Write(serializationContext, element, writer, settings);
		}
		
		///<summary>
		/// Gets the tag name to search for when reading the Xml.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get 
			{
				// Matched exactly by TryCreateInstance and written by Write; descendant
				// serializers with other tags are reached through the derivedClasses table.
				return "stateGraph";
			}
		}
		
		///<summary>
		/// Gets the tag name to search for when reading the Xml.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get 
			{
				return "stateGraphMoniker";
			}
		}
		
		/// <summary>
		/// Names the attribute on the moniker tag that carries the reference string;
		/// CreateMonikerInstance reads it and WriteMoniker writes it.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get 
			{
				return "name";
			}
		}
		
		/// <summary>
		/// Updates the given model element from the given reader.
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element to populate.</param>
		/// <param name="reader">The reader from which to pull the Xml.</param>
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			if (null == serializationContext)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (null == element)
			{
				throw new ArgumentNullException("element");
			}
			if (null == reader)
			{
				throw new ArgumentNullException("reader");
			}
			// Attributes are read first, while the reader still sits on the start tag; moving into
			// the children would put them out of reach.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				// An empty element has no children, so reading goes straight to the final Skip.
				if (!reader.IsEmptyElement)
				{
					Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
					// ReadElements consumes the children it recognizes and stops on the first one
					// it does not; that child is reported, skipped, and the loop tries again. For
					// <stateGraph><x/><comments>…</comments></stateGraph>, x is reported and
					// skipped and the next pass reads comments.
					while ((!serializationContext.Result.Failed) && (!reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element))
					{
						ReadElements(serializationContext, element, reader);
						if ((!serializationContext.Result.Failed) && (!reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element))
						{
							StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				} 
			} 
			// Moves past the end tag, or past the empty element, so the caller resumes at the next
			// sibling; this runs even after a failure.
			Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}
	
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			StateGraph stateGraph = element as StateGraph;
			if(!serializationContext.Result.Failed)
			{
				// targetClass is optional; when it is absent the property keeps the value it
				// already has.
				string propertyValue = reader.GetAttribute("targetClass");
				if(propertyValue != null)
				{
					string unescapedPropertyValue = Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(propertyValue);
					string value;
					// When conversion fails the raw attribute text is reported as ignored and
					// TargetClass is left unchanged.
					if (Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<string>(unescapedPropertyValue, out value))
					{
						stateGraph.TargetClass = value;
					}
					else
					{
						StateDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "targetClass", typeof(string), propertyValue);
					}
				}
			}
		}
		
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			// The base class reads its own children first; the node it leaves the reader on is
			// then offered to ReadChildElements.
			base.ReadElements(serializationContext, element, reader);
			StateGraph stateGraph = element as StateGraph;
			if (!serializationContext.Result.Failed)
			{
				{
					if(!reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						ReadChildElements(serializationContext, stateGraph, reader);
					}
				}
			}
		}
		
		// This method takes a single Xml element and populates the child links of the given DomainModel instances.
		private static void ReadChildElements(SerializationContext serializationContext, StateGraph element, System.Xml.XmlReader reader)
		{
			// Containers may appear in any order and more than once, since each pass handles one
			// container and continues; an unknown tag breaks out and leaves the reader on it, for
			// Read to report.
			while((!serializationContext.Result.Failed) && (!reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element))
			{
				string localName;
				if (null != (localName = reader.LocalName))
				{
					#region comments
					if (localName == "comments")
					{
						if (!reader.IsEmptyElement)
						{
							// SkipToFirstChild steps inside the container, the instance loop reads
							// children until none remain, and Skip then moves past the container's
							// end tag.
							Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
							ReadStateGraphHasCommentsInstances(serializationContext, element, reader);
							Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
						else
						{
							Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
						continue;
					}
					#endregion
					#region flowElements
					if (localName == "flowElements")
					{
						if (!reader.IsEmptyElement)
						{
							Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
							ReadStateGraphHasFlowElementsInstances(serializationContext, element, reader);
							Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
						else
						{
							Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
						continue;
					}
					#endregion
					// An unrecognized tag ends the loop without consuming it.
					break;
					
				}
				break;
			}
		}
		
		//Use the given method to read any element-to-element link in the given XML element.
		private static void ReadStateGraphHasCommentsInstances(SerializationContext serializationContext, StateGraph element, System.Xml.XmlReader reader)
		{
			// Each child is tried first in short form, as a Comment element placed directly in the
			// container, then in long form, as a relationship element; a child that fits neither
			// is skipped.
			while((!serializationContext.Result.Failed) && (!reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element))
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer xmlSerializer = serializationContext.Directory.GetSerializer(Comment.DomainClassId);
				Comment embeddedElement = xmlSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Comment;
				// TryCreateInstance returns null when the tag is neither Comment's tag nor one
				// registered for a Comment descendant, which is what sends the child to the
				// relationship form below.
				if (null != embeddedElement) // Permit unknown derivations
				{
					// The child is linked into the graph before its own Read, which consumes the
					// child's XML and leaves the reader on the next sibling.
					element.Comments.Add(embeddedElement);
					// The serializer is looked up by the child's actual domain class so that a
					// derived Comment reads its own extra properties.
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer embeddedElementSerializer = serializationContext.Directory.GetSerializer(embeddedElement.GetDomainClass().Id);
					embeddedElementSerializer.Read(serializationContext, embeddedElement, reader);
				}
				else // Invalid tag name
				{
					Type expectedElementType = typeof(StateGraphHasComments);
					var relSerializer = serializationContext.Directory.GetSerializer(StateGraphHasComments.DomainClassId) as Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;
					StateGraphHasComments embeddedRelationshipInstance = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as StateGraphHasComments;
					if (null != embeddedRelationshipInstance) // Permit unknown derivations
					{
						// A link of exactly StateGraphHasComments is written in short form by
						// WriteChildElements, so finding it in long form is reported; it is still
						// read. Derived link types are expected in long form and get no message.
						if (embeddedRelationshipInstance.GetType() == expectedElementType)
						{
							StateDiagramsSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(StateGraphHasComments));
						}
						// Only the StateGraph role is set here; the relationship's own serializer
						// then reads the rest of the link element.
						DomainRoleInfo.SetRolePlayer(embeddedRelationshipInstance, StateGraphHasComments.StateGraphDomainRoleId, element);
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer embeddedElementSerializer = serializationContext.Directory.GetSerializer(embeddedRelationshipInstance.GetDomainClass().Id);
						embeddedElementSerializer.Read(serializationContext, embeddedRelationshipInstance, reader);
						
					}
					else //not supported element
					{
						// A child matching neither form is skipped with no message, so unknown
						// entries inside a container are dropped silently.
						Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
				}
			}
		}
		
		/// <summary>
		/// Same two-form reading as ReadStateGraphHasCommentsInstances, applied to FlowElement
		/// children and StateGraphHasFlowElements links.
		/// </summary>
		private static void ReadStateGraphHasFlowElementsInstances(SerializationContext serializationContext, StateGraph element, System.Xml.XmlReader reader)
		{
			while((!serializationContext.Result.Failed) && (!reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element))
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer xmlSerializer = serializationContext.Directory.GetSerializer(FlowElement.DomainClassId);
				FlowElement embeddedElement = xmlSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as FlowElement;
				if (null != embeddedElement) // Permit unknown derivations
				{
					element.FlowElements.Add(embeddedElement);
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer embeddedElementSerializer = serializationContext.Directory.GetSerializer(embeddedElement.GetDomainClass().Id);
					embeddedElementSerializer.Read(serializationContext, embeddedElement, reader);
				}
				else // Invalid tag name
				{
					Type expectedElementType = typeof(StateGraphHasFlowElements);
					var relSerializer = serializationContext.Directory.GetSerializer(StateGraphHasFlowElements.DomainClassId) as Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;
					StateGraphHasFlowElements embeddedRelationshipInstance = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as StateGraphHasFlowElements;
					if (null != embeddedRelationshipInstance) // Permit unknown derivations
					{
						if (embeddedRelationshipInstance.GetType() == expectedElementType)
						{
							StateDiagramsSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(StateGraphHasFlowElements));
						}
						DomainRoleInfo.SetRolePlayer(embeddedRelationshipInstance, StateGraphHasFlowElements.StateGraphDomainRoleId, element);
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer embeddedElementSerializer = serializationContext.Directory.GetSerializer(embeddedRelationshipInstance.GetDomainClass().Id);
						embeddedElementSerializer.Read(serializationContext, embeddedRelationshipInstance, reader);
						
					}
					else //not supported element
					{
						Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
				}
			}
		}
		
		/// <summary>
		/// Creates a new model element from the given XmlReader node.
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The Xml from which to create the model element.</param>
		/// <param name="partition">The partition in which the element should be created.</param>
		/// <returns>The created element.</returns>
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Returns null rather than throwing when the tag names neither StateGraph nor a
			// registered descendant, and callers use that null to try other forms.
			if (null == serializationContext)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (null == reader)
			{
				throw new ArgumentNullException("reader");
			}
			if (null == partition)
			{
				throw new ArgumentNullException("partition");
			}
			ModelElement element = null;
			if (!serializationContext.Result.Failed)
			{
				if (!reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					string tagNameToFind = reader.LocalName;
					// The comparison is culture-sensitive and case-sensitive, so "StateGraph" does
					// not match "stateGraph".
					if (String.Compare(tagNameToFind, XmlTagName, StringComparison.CurrentCulture) == 0)
					{
						element = CreateInstance(serializationContext, reader, partition);
					}
					else
					{
						// The lookup table is built only on the first tag that is not StateGraph's
						// own.
						if (null == derivedClasses)
						{
							ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
						}
						DomainClassInfo derivedClass = null;
						if (derivedClasses.TryGetValue(tagNameToFind, out derivedClass) && null != derivedClass)
						{
							// The registered class is created by its own serializer, which must
							// derive from StateGraphSerializer for the cast to give a usable
							// instance.
							StateGraphSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as StateGraphSerializer;
							element = serializer.CreateInstance(serializationContext, reader, partition);
						}
					}
				}
			}
			return element;
		}
		
		/// <summary>
		/// Creates a new model element from the given XmlReader node.
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The Xml from which to create the model element.</param>
		/// <param name="partition">The partition in which the element should be created.</param>
		/// <returns>The created element.</returns>
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Only constructs the element in the partition; its properties and children are filled
			// in later by Read.
			return new StateGraph(partition);
		}
		
		/// <summary>
		/// Fills derivedClasses from every descendant of StateGraph, skipping abstract
		/// implementation classes that cannot be created and serializers with no tag name. Two
		/// descendants sharing a tag make Dictionary.Add throw ArgumentException.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo myDomainClass = domainDataDirectory.GetDomainClass(StateGraph.DomainClassId);
			// AllDescendants covers every level below StateGraph, not just direct subclasses.
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedDomainClasses = myDomainClass.AllDescendants;
			if (null != derivedDomainClasses)
			{
				foreach (DomainClassInfo derivedClass in derivedDomainClasses)
				{
					Type classType = derivedClass.ImplementationClass;
					if (!classType.IsAbstract) // Weed-out the non-instantiable classes
					{
						DomainClassXmlSerializer serializerToUse = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (null != serializerToUse)
						{
							string tagName = serializerToUse.XmlTagName;
							if (!string.IsNullOrEmpty(tagName))
							{
								derivedClasses.Add(tagName, derivedClass);
							} 
						}
					}
				}
			}
		}


		/// <summary>
		/// Resolved the given moniker within the given partition.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The reader.</param>
		/// <param name="sourceRolePlayer">The link to resolved.</param>
		/// <param name="relDomainClassId">ID of the relationship whose moniker this is.</param>
		/// <param name="partition">The partition in which the element should be resolved.</param>
		/// <returns>The resolved model element.</returns>
		public override Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Same tag dispatch as TryCreateInstance, but against MonikerTagName and the
			// derivedClassMonikers table, producing a reference instead of an element.
			if (null == serializationContext)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (null == reader)
			{
				throw new ArgumentNullException("reader");
			}
			if (null == sourceRolePlayer)
			{
				throw new ArgumentNullException("sourceRolePlayer");
			}
			if (null == partition)
			{
				throw new ArgumentNullException("partition");
			}
			Microsoft.VisualStudio.Modeling.Moniker moniker = null;
			if (!serializationContext.Result.Failed)
			{
				if (!reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					string tagNameToFind = reader.LocalName;
					if (String.Compare(tagNameToFind, MonikerTagName, StringComparison.CurrentCulture) == 0)
					{
						moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
					else
					{
						// This table is separate from derivedClasses and, unlike it, does not
						// filter out abstract classes.
						if (null == derivedClassMonikers)
						{
							ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
						}
						DomainClassInfo derivedClass = null;
						if (derivedClassMonikers.TryGetValue(tagNameToFind, out derivedClass) && null != derivedClass)
						{
							StateGraphSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as StateGraphSerializer;
							moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
						}
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Creates a new model element from the given XmlReader node.
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The Xml from which to create the model element.</param>
		/// <param name="partition">The partition in which the element should be created.</param>
		/// <returns>The created element.</returns>
		/// </summary>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{

			// A missing or empty name attribute is reported and yields null, so no reference is
			// created.
			string monikerString = Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			if (string.IsNullOrEmpty(monikerString))
			{
				StateDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			var relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;
			// The relationship serializer turns the name into a moniker aimed at the StateGraph
			// domain class within the partition's store.
			Microsoft.VisualStudio.Modeling.Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, StateGraph.DomainClassId, monikerString, partition.Store);
			// File location, line and column are stored on the moniker so messages about it can
			// point back into the source file; line data is present only when the reader
			// implements IXmlLineInfo.
			moniker.Location = serializationContext.Location;
			var lineInfoReader = reader as System.Xml.IXmlLineInfo;
			if (lineInfoReader != null)
			{
				moniker.Line = lineInfoReader.LineNumber;
				moniker.Column = lineInfoReader.LinePosition;
			}

			return moniker;
		}
		
		/// <summary>
		/// Maps moniker tag names of StateGraph descendants to their domain class; null until
		/// TryCreateMonikerInstance first meets a tag other than MonikerTagName.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers = null;
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo myDomainClass = domainDataDirectory.GetDomainClass(StateGraph.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedDomainClasses = myDomainClass.AllDescendants;
			if (null != derivedDomainClasses)
			{
				foreach (DomainClassInfo derivedClass in derivedDomainClasses)
				{
					DomainClassXmlSerializer serializerToUse = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (null != serializerToUse)
					{
						{
							string monikerTagName = serializerToUse.MonikerTagName;
							if (!string.IsNullOrEmpty(monikerTagName))
							{
								derivedClassMonikers.Add(monikerTagName, derivedClass);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Writes &lt;stateGraphMoniker name="…"/&gt; with a reference string from the relationship
		/// serializer, which is the form CreateMonikerInstance reads back.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			if (null == serializationContext)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (null == element)
			{
				throw new ArgumentNullException("element");
			}
			if (null == writer)
			{
				throw new ArgumentNullException("writer");
			}
			if (null == sourceRolePlayer)
			{
				throw new ArgumentNullException("sourceRolePlayer");
			}
			if (null == relSerializer)
			{
				throw new ArgumentNullException("relSerializer");
			}
			string monikerString = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			writer.WriteStartElement(MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, monikerString);
			writer.WriteEndElement();
		}
		
		/// <summary>
		/// Writes the given model element as XmlNode.
		/// <param name="serializationContext">The Serialization context.</param>
		/// <param name="element">The model element to be written.</param>
		/// <param name="xmlElement">The Xml Element to populate.</param>
		/// <param name="rootElementSettings">The root element settings to use while writing the root element.</param>
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (null == serializationContext)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (null == element)
			{
				throw new ArgumentNullException("element");
			}
			if (null == writer)
			{
				throw new ArgumentNullException("writer");
			}
			// When settings are null or carry no namespace, the tag is written with no explicit
			// namespace argument.
			if (null != rootElementSettings && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(XmlTagName);
			}
			if (null != rootElementSettings && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}
			// Attributes have to be written before any child content, since XmlWriter cannot add
			// attributes once an element has content.
			WritePropertiesAsAttributes(serializationContext, element, writer);
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}
			// The end tag is written even after a failure so that the writer's element nesting
			// stays balanced.
			writer.WriteEndElement();
		}
		
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			StateGraph stateGraph = element as StateGraph;
			if(!serializationContext.Result.Failed)
			{
				string propertyValue = stateGraph.TargetClass;
				// A null or empty TargetClass writes no attribute; reading then leaves the
				// property at whatever value the new StateGraph starts with.
				if(!serializationContext.Result.Failed && !string.IsNullOrEmpty(propertyValue))
				{
					writer.WriteAttributeString("targetClass", propertyValue);
				}
			}
		}
		
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
			StateGraph stateGraph = element as StateGraph;
			if (!serializationContext.Result.Failed)
			{
				WriteChildElements(serializationContext, stateGraph, writer);
			}
		}
		
		// Take a StateGraph and writes elements that are immediately beneath StateGraph
		private static void WriteChildElements(SerializationContext serializationContext, StateGraph element, System.Xml.XmlWriter writer)
		{
			//Write the relationships to the child elements
			{
				// The container is written only when at least one link exists; on reading, a
				// missing container simply adds nothing.
				System.Collections.ObjectModel.ReadOnlyCollection<StateGraphHasComments> relToWrite = StateGraphHasComments.GetLinksToComments(element);
				if(!serializationContext.Result.Failed && relToWrite.Count > 0)
				{
					writer.WriteStartElement("comments");
					Type embeddedTypeInstance = typeof(StateGraphHasComments);
					foreach(StateGraphHasComments rel in relToWrite)
					{
						if(serializationContext.Result.Failed)
						{
							break;
						}
						// Links of a derived relationship type are written in long form by their
						// own serializer; links of exactly StateGraphHasComments are written in
						// short form as just the child element, which is the form the reader
						// accepts without a message.
						if(rel.GetType() != embeddedTypeInstance)
						{
							Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(rel.GetDomainClass().Id);
							serializer.Write(serializationContext, rel, writer);
						}
						else
						{
							Microsoft.VisualStudio.Modeling.ModelElement childToWrite = rel.Comment;
							Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(childToWrite.GetDomainClass().Id);
							serializer.Write(serializationContext, childToWrite, writer);
						}
					}
					writer.WriteEndElement();
				}
			}
			{
				// Same short-form and long-form rule as the comments block, applied to flow
				// element links.
				System.Collections.ObjectModel.ReadOnlyCollection<StateGraphHasFlowElements> relToWrite = StateGraphHasFlowElements.GetLinksToFlowElements(element);
				if(!serializationContext.Result.Failed && relToWrite.Count > 0)
				{
					writer.WriteStartElement("flowElements");
					Type embeddedTypeInstance = typeof(StateGraphHasFlowElements);
					foreach(StateGraphHasFlowElements rel in relToWrite)
					{
						if(serializationContext.Result.Failed)
						{
							break;
						}
						if(rel.GetType() != embeddedTypeInstance)
						{
							Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(rel.GetDomainClass().Id);
							serializer.Write(serializationContext, rel, writer);
						}
						else
						{
							Microsoft.VisualStudio.Modeling.ModelElement childToWrite = rel.FlowElement;
							Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(childToWrite.GetDomainClass().Id);
							serializer.Write(serializationContext, childToWrite, writer);
						}
					}
					writer.WriteEndElement();
				}
			}
		}
		
		/// <summary>
		/// Builds a path-like name from the embedding chain. For a graph named Main: with no
		/// parent, or a parent whose qualified name is empty, it gives "/Main"; with a parent name
		/// P that IsFullyQualified accepts, it gives "P/Main"; otherwise it gives "/P/Main".
		/// </summary>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (null == directory)
			{
				throw new ArgumentNullException("directory");
			}
			if (null == element)
			{
				throw new ArgumentNullException("element");
			}
			StateGraph stateGraph = element as StateGraph;
			string name = stateGraph.Name;
			string parentQualifiedName = null;
			ModelElement parentElement = DomainClassInfo.FindEmbeddingElement(stateGraph);
			if (null != parentElement )
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parentElement.GetDomainClass().Id);
				//This construction relies on the parent to provide the moniker resolver.
				parentQualifiedName = parentSerializer.CalculateQualifiedName(directory, parentElement);
			} 
			if (string.IsNullOrEmpty(parentQualifiedName))
			{
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, "/{0}", name); // non-embedded element.
			}
			else if (Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(parentQualifiedName))
			{
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}/{1}", parentQualifiedName, name); // parent is not top level.
			}
			else // Top-level parent
			{
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, "/{0}/{1}", parentQualifiedName, name);
			}
		}

		/// <summary>
		/// Passes the request up the embedding chain, so the outermost embedding element's
		/// serializer decides the qualifier; a graph with no embedding parent gets an empty string.
		/// </summary>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (null == directory)
			{
				throw new ArgumentNullException("directory");
			}
			if (null == element)
			{
				throw new ArgumentNullException("element");
			}
			StateGraph stateGraph = element as StateGraph;

			ModelElement parentElement = DomainClassInfo.FindEmbeddingElement(stateGraph);
			if (null != parentElement )
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parentElement.GetDomainClass().Id);
				return parentSerializer.GetMonikerQualifier(directory, parentElement);
			}
			else
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Holds the serialization context and the validating reader so that schema validation
		/// events can be turned into messages carrying the reader's position.
		/// </summary>
		private sealed class StateDiagramsSerializationBehaviorSchemaValidationCallback
		{
			private SerializationContext serializationContext;
			private System.Xml.XmlReader reader;

			internal StateDiagramsSerializationBehaviorSchemaValidationCallback(SerializationContext serializationContext)
			{
				this.serializationContext = serializationContext;
			}

			internal System.Xml.XmlReader Reader
			{
				[DebuggerStepThrough]
				set
				{
					reader = value;
				}
			}

			/// <summary>
			/// Each validation event is recorded as a SchemaValidationError with its text; whether
			/// that fails the read is left to the message helper.
			/// </summary>
			internal void Handler(object sender, System.Xml.Schema.ValidationEventArgs e)
			{
				if (null != serializationContext)
				{
					StateDiagramsSerializationBehaviorSerializationMessages.SchemaValidationError(serializationContext, reader, e.Message);
				}
			}
		}
	}
}
