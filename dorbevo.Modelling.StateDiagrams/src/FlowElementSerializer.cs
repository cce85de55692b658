/*
 * Reads and writes the XML for FlowElement elements, including the nested "flowTo" list of
 * outgoing Flow links. The base class reads the inherited content first; ReadElements then hands
 * any "flowTo" child to ReadFlowInstances. Each entry there is either a full Flow element, read by
 * its own serializer, or a moniker-only reference that becomes a Flow whose target is that
 * moniker. Read, Write and CreateInstance throw here, so concrete elements come from
 * TryCreateInstance and TryCreateMonikerInstance. Both match the current tag against lookup tables
 * of descendant classes, built on first use, and delegate to that class's serializer. Qualified
 * names and moniker qualifiers come from the owning StateGraph's serializer.
 */
using System;
using Microsoft.VisualStudio.Modeling;
using System.Xml;
using Microsoft.VisualStudio.Modeling.Diagrams;
using System.Collections.Generic;
using System.Globalization;
using System.Collections.ObjectModel;

namespace dorbevo.Modelling.StateDiagrams
{

#region FlowElement

public class FlowElementSerializer : NamedElementSerializer
{
	/// <summary>
	/// Maps the XML tag names of non-abstract FlowElement descendants to their class info. It stays
	/// null until the first TryCreateInstance call builds it, and that call's result is reused by
	/// every later call on this serializer instance.
	/// </summary>
	private Dictionary<string, DomainClassInfo> derivedClasses;
	
	
	/// <summary>
	/// Maps the moniker tag names of FlowElement descendants to their class info.
	/// TryCreateMonikerInstance builds it on first use, and it also takes abstract descendants.
	/// </summary>
	private Dictionary<string, DomainClassInfo> derivedClassMonikers;
	
	
	/// <summary>
	/// Both lookup tables skip any serializer that reports an empty name, so an empty name keeps a
	/// class out of them.
	/// </summary>
	public override string XmlTagName
	{
		[System.Diagnostics.DebuggerStepThrough]
		get { return string.Empty; }
	}

	public override string MonikerTagName
	{
		[System.Diagnostics.DebuggerStepThrough]
		get { return string.Empty; }
	}

	public override string MonikerAttributeName
	{
		[System.Diagnostics.DebuggerStepThrough]
		get { return string.Empty; }
	}
	
	
	/// <summary>
	/// A FlowElement cannot be read here as a whole element; its content is read through
	/// ReadElements.
	/// </summary>
	public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
	{
		throw new NotSupportedException();
	}

	protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
	{
		// The base reads the inherited child elements first, so the reader is past them when the
		// "flowTo" block is tried.
		base.ReadElements(serializationContext, element, reader);

		FlowElement flowElement = element as FlowElement;
		// A failed result, the end of input, or a non-element node such as the parent's end tag
		// means there is nothing more to read.
		if (!serializationContext.Result.Failed &&
			!reader.EOF &&
			reader.NodeType == XmlNodeType.Element)
		{
			FlowElementSerializer.ReadChildElements(serializationContext, flowElement, reader);
		}
	}
	/// <summary>
	/// Only one optional "flowTo" element is recognised, matched by a current-culture comparison.
	/// Any other element is left for the caller, and an empty &lt;flowTo/&gt; is skipped without
	/// creating links.
	/// </summary>
	private static void ReadChildElements(SerializationContext serializationContext, FlowElement element, XmlReader reader)
	{
		// Attempt to read: FlowTo
		if (!serializationContext.Result.Failed &&
			!reader.EOF &&
			reader.NodeType == XmlNodeType.Element &&
			string.Compare(reader.LocalName, "flowTo", System.StringComparison.CurrentCulture) == 0)
		{
			if (reader.IsEmptyElement)
			{
				SerializationUtilities.Skip(reader);
			}
			else
			{
				// Moves into the first child so that ReadFlowInstances starts on the first Flow
				// entry.
				SerializationUtilities.SkipToFirstChild(reader);

				FlowElementSerializer.ReadFlowInstances(serializationContext, element, reader);
				SerializationUtilities.Skip(reader); // Skip "flowTo" EndElement
			}
		}
	}
	/// <summary>
	/// Consumes sibling elements until failure or a non-element node, normally the "flowTo" end
	/// tag. Each entry is tried first as a full Flow and then as a moniker reference. Anything
	/// unrecognised is skipped, so the loop always advances.
	/// </summary>
	private static void ReadFlowInstances(SerializationContext serializationContext, FlowElement element, XmlReader reader)
	{
		while (!serializationContext.Result.Failed &&
			!reader.EOF &&
			reader.NodeType == XmlNodeType.Element)
		{
			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Flow.DomainClassId);
			// The Flow serializer decides from the current tag; a null result means the tag is not
			// a full-form Flow.
			Flow flow = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as Flow;
			if (flow != null)
			{
				// The source end is assigned before the link's serializer reads its content.
				DomainRoleInfo.SetRolePlayer(flow, Flow.FlowFromDomainRoleId, element);
				// Looked up by the instance's actual class, so a Flow subclass is read by its own
				// serializer.
				DomainClassXmlSerializer elementSerializer = serializationContext.Directory.GetSerializer(flow.GetDomainClass().Id);
				elementSerializer.Read(serializationContext, flow, reader);
			}
			else
			{
				DomainClassXmlSerializer serializerForTheRoleBase = serializationContext.Directory.GetSerializer(FlowElement.DomainClassId);
				// Matches the tag against the moniker tag names of FlowElement descendants.
				Moniker moniker = serializerForTheRoleBase.TryCreateMonikerInstance(serializationContext, reader, element, Flow.DomainClassId, element.Partition);
				if(moniker != null)
				{
					// A short-form reference is reported as an error, but the link is still
					// created with the moniker as its target end.
					StateDiagramsSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(Flow));
					new Flow(element.Partition, new RoleAssignment(Flow.FlowFromDomainRoleId, element), new RoleAssignment(Flow.FlowToDomainRoleId, moniker));
					SerializationUtilities.Skip(reader);
				}
				else
				{
					// Unknown elements are skipped rather than stopping the read, so the loop
					// keeps moving.
					SerializationUtilities.Skip(reader);
				}
				
			}
		}
	}

	/// <summary>
	/// Returns null when the result has failed, the node is not an element, or the tag is not a
	/// registered descendant tag. Otherwise the matching descendant's serializer creates the
	/// instance. For example, if a descendant's serializer reports tag "a", reading &lt;a&gt;
	/// yields an element of that class.
	/// </summary>
	public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
	{
		if(serializationContext == null) throw new ArgumentNullException("serializationContext");
		if(reader == null) throw new ArgumentNullException("reader");
		if(partition == null) throw new ArgumentNullException("partition");
	
		ModelElement element = null;
		if (!serializationContext.Result.Failed &&
			!reader.EOF &&
			reader.NodeType == XmlNodeType.Element)
		{
			string elementLocalName = reader.LocalName;
			// Construct a mapping for derived classes if needed.
			if(derivedClasses == null)
			{
				// Built here because it needs both the partition's domain data directory and the
				// context's serializer directory.
				ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
			}
			
			DomainClassInfo actualClass = null;
			if(derivedClasses.TryGetValue(elementLocalName, out actualClass) && actualClass != null)
			{
				FlowElementSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(actualClass.Id) as FlowElementSerializer;
				element = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
			}
		}
		return element;
	}
	/// <summary>
	/// Creation on this class itself is refused; TryCreateInstance calls CreateInstance on the
	/// descendant's serializer instead.
	/// </summary>
	protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
	{
		throw new System.NotSupportedException();
	}

	/// <summary>
	/// Fills derivedClasses from every descendant whose implementation class is not abstract and
	/// whose serializer reports a non-empty XmlTagName. If two descendants report the same tag,
	/// Dictionary.Add throws.
	/// </summary>
	private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
	{
		this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

		DomainClassInfo actualClassInfo = domainDataDirectory.GetDomainClass(FlowElement.DomainClassId);
		ReadOnlyCollection<DomainClassInfo> derivedClassesCollection = actualClassInfo.AllDescendants;
		if(derivedClassesCollection != null)
		{
			Type implementationClass;
			DomainClassXmlSerializer serializer;
			string elementName;
			
			foreach(DomainClassInfo classInfo in derivedClassesCollection)
			{
				implementationClass = classInfo.ImplementationClass;
				// An abstract class cannot be instantiated, so it gets no element tag entry.
				if (!implementationClass.IsAbstract)
				{
					serializer = serializationContext.Directory.GetSerializer(classInfo.Id);
					if(serializer != null)
					{
						elementName = serializer.XmlTagName;
						if(!string.IsNullOrEmpty(elementName))
						{
							this.derivedClasses.Add(elementName, classInfo);
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Works like TryCreateInstance, but over moniker tag names. It produces a Moniker for the
	/// target of a relDomainClassId relationship from sourceRolePlayer, or null when the tag is
	/// unknown.
	/// </summary>
	public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId,  Partition partition)
	{
		if(serializationContext == null) throw new ArgumentNullException("serializationContext");
		if(reader == null) throw new ArgumentNullException("reader");
		if(sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
		if(partition == null) throw new ArgumentNullException("partition");

		Moniker moniker = null;
		if (!serializationContext.Result.Failed &&
			!reader.EOF &&
			reader.NodeType == XmlNodeType.Element)
		{
			string elementLocalName = reader.LocalName;

			// Construct a mapping for derived classes if needed.
			if (this.derivedClassMonikers == null)
			{
				ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
			}

			DomainClassInfo actualClass = null;
			if (this.derivedClassMonikers.TryGetValue(elementLocalName, out actualClass) && actualClass != null)
			{
				FlowElementSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(actualClass.Id) as FlowElementSerializer;
				moniker = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
			}
		}
		return moniker;
	}

	/// <summary>
	/// Reads the moniker text from the attribute named by MonikerAttributeName on the serializer
	/// this runs on; a missing or empty value is reported and yields null. The relationship's
	/// serializer turns the text into a Moniker, which is stamped with the file location and, when
	/// the reader tracks lines, the line and column for later error messages.
	/// </summary>
	protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
	{
		string monikerValue = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
		if(string.IsNullOrEmpty(monikerValue))
		{
			StateDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
			return null;
		}

		DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;

		Moniker result = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, FlowElement.DomainClassId, monikerValue, partition.Store);
		result.Location = serializationContext.Location;
		IXmlLineInfo xmlLineInfo = reader as IXmlLineInfo;
		if (xmlLineInfo != null)
		{
			result.Line = xmlLineInfo.LineNumber;
			result.Column = xmlLineInfo.LinePosition;
		}
		return result;
	}
	private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
	{
		// Abstract descendants are not filtered out of this table.
		this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

		DomainClassInfo actualClassInfo = domainDataDirectory.GetDomainClass(FlowElement.DomainClassId);
		ReadOnlyCollection<DomainClassInfo> derivedClassesCollection = actualClassInfo.AllDescendants;
		if (derivedClassesCollection != null)
		{
			DomainClassXmlSerializer serializer;
			string monikerName;

			foreach (DomainClassInfo classInfo in derivedClassesCollection)
			{
				serializer = serializationContext.Directory.GetSerializer(classInfo.Id);
				if (serializer != null)
				{
					monikerName = serializer.MonikerTagName;
					if (!string.IsNullOrEmpty(monikerName))
					{
						this.derivedClassMonikers.Add(monikerName, classInfo);
					}
				}
			}
		}
	}

	/// <summary>
	/// FlowElements cannot be written as monikers; an error is reported to the context and nothing
	/// is written.
	/// </summary>
	public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
	{
		StateDiagramsSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "FlowElement");
	}

	
	/// <summary>
	/// A FlowElement cannot be written here as a whole element; its content is written through
	/// WriteElements.
	/// </summary>
	public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
	{
		throw new NotSupportedException();
	}
	protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
	{
		// Base content is written first so the "flowTo" block follows it, in the order that
		// ReadElements expects.
		base.WriteElements(serializationContext, element, writer);

		FlowElement flowElement = element as FlowElement;
		if (!serializationContext.Result.Failed)
		{
			FlowElementSerializer.WriteChildElements(serializationContext, flowElement, writer);
		}
	}
	/// <summary>
	/// Writes nothing when there are no outgoing flows, so an element without flows has no "flowTo"
	/// wrapper. Otherwise each Flow is written by its own class's serializer inside a single
	/// "flowTo" element.
	/// </summary>
	private static void WriteChildElements(SerializationContext serializationContext, FlowElement element, XmlWriter writer)
	{
		ReadOnlyCollection<Flow> flowToLinks = Flow.GetLinksToFlowTo(element);
		if(!serializationContext.Result.Failed && flowToLinks.Count > 0)
		{
			writer.WriteStartElement("flowTo");
			
			DomainClassXmlSerializer serializer;
			foreach(Flow flow in flowToLinks)
			{
				if(serializationContext.Result.Failed)
				{
					// If a break was requested, stop writing.
					break;
				}
				
				serializer = serializationContext.Directory.GetSerializer(flow.GetDomainClass().Id);
				serializer.Write(serializationContext, flow, writer);
			}
			
			// The end tag is written even after a break on failure, so the wrapper stays closed.
			writer.WriteEndElement();
		}
	}
	/// <summary>
	/// Prefixes the element's Name with the qualified name of its owning StateGraph. With Name "B"
	/// and a parent name "A" that is not fully qualified, the result is "/A/B". A fully qualified
	/// parent "P" gives "P/B", and no parent or an empty parent name gives "/B".
	/// </summary>
	public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
	{
		if(directory == null) throw new ArgumentNullException("directory");
		if(element == null) throw new ArgumentNullException("element");

		FlowElement thisElement = element as FlowElement;
		string elementName = thisElement.Name;
		
		// Find the parent element and build the qualified name
		string parentQualifiedName = null;
		ModelElement parentElement = thisElement.StateGraph;
		if (parentElement != null)
		{
			// Calculate the qualified name of the parent element
			DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parentElement.GetDomainClass().Id);
			parentQualifiedName = parentSerializer.CalculateQualifiedName(directory, parentElement);
		}
		if(string.IsNullOrEmpty(parentQualifiedName))
		{
			return string.Format(CultureInfo.CurrentCulture, "/{0}", elementName);
		}
		else if(SimpleMonikerResolver.IsFullyQualified(parentQualifiedName))
		{
			return string.Format(CultureInfo.CurrentCulture, "{0}/{1}", parentQualifiedName, elementName);
		}
		else
		{
			return string.Format(CultureInfo.CurrentCulture, "/{0}/{1}", parentQualifiedName, elementName);
		}
	}
	/// <summary>
	/// The qualifier is taken from the owning StateGraph; a FlowElement with no parent gets an
	/// empty string.
	/// </summary>
	public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
	{
		if(directory == null) throw new ArgumentNullException("directory");
		if(element == null) throw new ArgumentNullException("element");
		
		FlowElement flowElement = element as FlowElement;
		ModelElement parentElement = flowElement.StateGraph;
		if(parentElement != null)
		{
			DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parentElement.GetDomainClass().Id);
			return parentSerializer.GetMonikerQualifier(directory, parentElement);
		}
		return string.Empty;
	}
}
#endregion
}
