#pragma warning disable 1591

namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// Serializer ObjectFlowElementSerializer for DomainClass ObjectFlowElement.
	/// </summary>
	public class ObjectFlowElementSerializer : FlowElementSerializer
	{

		#region Collections and Dictionaries
		/// <summary>
		/// Cache of XML tag name to concrete derived domain class. It stays null until the first
		/// TryCreateInstance call, which builds it once for the lifetime of this serializer.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		/// <summary>
		/// Cache of moniker tag name to derived domain class. It stays null until the first
		/// TryCreateMonikerInstance call, which builds it once.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;
		#endregion

		#region Constructor
		/// <summary>
		/// Initializes a new instance of ObjectFlowElementSerializer.
		/// </summary>
		public ObjectFlowElementSerializer()
		{
		}
		#endregion

		#region Class properties
		/// <summary>
		/// Returns the XML tag name for this serializer.
		/// </summary>
		public override string XmlTagName
		{
			// An empty tag means this serializer is never registered in the lookup tables, because
			// the tables skip empty names. Only derived serializers that return a real tag can be
			// matched.
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Returns the moniker tag name for this serializer.
		/// </summary>
		public override string MonikerTagName
		{
			// An empty moniker tag keeps this class out of the moniker lookup table. Derived
			// serializers supply the real tag.
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Returns the moniker attribute name for this serializer.
		/// </summary>
		public override string MonikerAttributeName
		{
			// CreateMonikerInstance reads the attribute with this name. Derived serializers must
			// override it, or the moniker is reported as missing.
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}
		#endregion

		#region Deserialization methods
		/// <summary>
		/// Read XML.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element whose deserialization was requested.</param>
		/// <param name="reader">XmlReader to read XML content</param>
		public override void Read(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			// Elements are always read through the serializer of the concrete derived class. This
			// level only adds the child elements in ReadElements.
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Read child elements
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element being deserialized.</param>
		/// <param name="reader">XmlReader positioned at the first child of the element being deserialized.</param>
		protected override void ReadElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			// Base children are read first, so the objectFlowFrom element is expected after them
			// in document order.
			base.ReadElements(serializationContext, element, reader);

			var objectFlowElement = element as ObjectFlowElement;

			// The base read may have failed, reached the end, or left the reader on an end tag. In
			// any of those cases there is nothing more to read here.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				ReadChildElements(serializationContext, objectFlowElement, reader);
			}
		}

		private static void ReadChildElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, ObjectFlowElement element, System.Xml.XmlReader reader)
		{
			// This only acts when the reader is on an objectFlowFrom element. Otherwise the reader
			// is left untouched for the caller.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element && string.Compare(reader.LocalName, "objectFlowFrom", System.StringComparison.CurrentCulture) == 0)
			{
				// An empty wrapper has no links. Skipping it moves the reader past the
				// self-closing tag.
				if (reader.IsEmptyElement)
				{
					Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
				}
				else
				{
					// Steps into the first link element, so the loop below sees each link as the
					// current element.
					Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
					ReadObjectFlowInstances(serializationContext, element, reader);
					Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader); // End of element or Start of next element
				}
			}
		}

		private static void ReadObjectFlowInstances(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, ObjectFlowElement element, System.Xml.XmlReader reader)
		{
			// Every branch below must advance the reader. A branch that did not would make this
			// loop spin on the same element forever.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// Try to read the next ObjectFlow element
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(ObjectFlow.DomainClassId);
				// The full form is tried first. A null result means the tag is not a known link
				// type.
				ObjectFlow link = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as ObjectFlow;
				if (link != null)
				{
					// The link's target end is set to this element before the link's own
					// serializer reads it. The from end comes from the link's own content.
					Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(link, ObjectFlow.ObjectFlowToDomainRoleId, element);
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(link.GetDomainClass().Id);
					linkSerializer.Read(serializationContext, link, reader);
				}
				else
				{
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer elementSerializer = serializationContext.Directory.GetSerializer(ObjectFlowElement.DomainClassId);
					// Fallback for the moniker-only form. The from end is kept as an unresolved
					// moniker and resolved after loading.
					Microsoft.VisualStudio.Modeling.Moniker moniker = elementSerializer.TryCreateMonikerInstance(serializationContext, reader, element, ObjectFlow.DomainClassId, element.Partition);
					if (moniker != null)
					{
						// The moniker form is still accepted, but a message is reported because
						// the full link form is expected here.
						ActivitySerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(ObjectFlow));
						new ObjectFlow(element.Partition, new Microsoft.VisualStudio.Modeling.RoleAssignment(ObjectFlow.ObjectFlowToDomainRoleId, element), new Microsoft.VisualStudio.Modeling.RoleAssignment(ObjectFlow.ObjectFlowFromDomainRoleId, moniker));
						Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader); // End of element or Start of next element
					}
					else
					{
						// Unrecognised elements are skipped so that loading can continue with the
						// next sibling.
						Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader); // End of element or Start of next element
					}
				}
			}
		}

		/// <summary>
		/// Creates a new instance of ObjectFlowElement.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read XML content</param>
		/// <param name="partition">Partition where this element will reside.</param>
		/// <returns>instance of ObjectFlowElement, or <c>null</c> if it fails.</returns>
		public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException(nameof(serializationContext));
			}
			if (reader == null)
			{
				throw new System.ArgumentNullException(nameof(reader));
			}
			if (partition == null)
			{
				throw new System.ArgumentNullException(nameof(partition));
			}

			Microsoft.VisualStudio.Modeling.ModelElement result = null;
			// Returns null without touching the reader when the context has already failed or the
			// reader is not on an element.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string xmlTag = reader.LocalName;

				// Construct look-up tables the first time this method is called.
				if (derivedClasses == null)
				{
					ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
				}

				// Try to find a derived class with the matched XML tag.
				Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass;
				// A tag with no entry in the table yields null, so the caller can try other
				// serializers.
				if (derivedClasses.TryGetValue(xmlTag, out derivedClass) && derivedClass != null)
				{
					var derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ObjectFlowElementSerializer;
					result = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
				}
			}
			return result;
		}

		/// <summary>
		/// Overriding method to ensure that derived class can be deserialized correctly.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader positioned at the element to be created</param>
		/// <param name="partition">Partition to create element in</param>
		/// <returns>new ObjectFlowElement</returns>
		protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Instances are always created by the derived serializer found in the lookup table.
			throw new System.NotSupportedException();
		}

		private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// The culture comparer matches the culture-sensitive tag comparison used when reading.
			// Add throws if two descendants share the same XML tag.
			derivedClasses = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			Microsoft.VisualStudio.Modeling.DomainClassInfo baseClassInfo = domainDataDirectory.GetDomainClass(ObjectFlowElement.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> domainDerivedClasses = baseClassInfo.AllDescendants;
			if (domainDerivedClasses != null)
			{
				foreach(var derivedClassInfo in domainDerivedClasses)
				{
					var derivedType = derivedClassInfo.ImplementationClass;
					// Abstract classes cannot be created from XML, so they never get an entry in
					// this table.
					if (derivedType.IsAbstract)
					{
						continue;
					}

					var serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					// A descendant with no registered serializer cannot be read here and is left
					// out.
					if (serializer == null)
					{
						continue;
					}
	
					var xmlTagName = serializer.XmlTagName;
					if (!string.IsNullOrEmpty(xmlTagName))
					{
						derivedClasses.Add(xmlTagName, derivedClassInfo);
					}
				}
			}
		}
		#endregion

		#region Deserialization methods (monikers)
		/// <summary>
		/// Try to create moniker instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XML reader.</param>
		/// <param name="sourceRolePlayer">Source role player of the moniker.</param>
		/// <param name="relDomainClassId">Relationship ID of the source role.</param>
		/// <param name="partition">Partition into which the moniker will be added.</param>
		/// <returns>Moniker.</returns>
		public override Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException(nameof(serializationContext));
			}
			if (reader == null)
			{
				throw new System.ArgumentNullException(nameof(reader));
			}
			if (sourceRolePlayer == null)
			{
				throw new System.ArgumentNullException(nameof(sourceRolePlayer));
			}
			if (partition == null)
			{
				throw new System.ArgumentNullException(nameof(partition));
			}

			Microsoft.VisualStudio.Modeling.Moniker result = null;
			// The same guards as in TryCreateInstance apply. Null means no moniker was recognised.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string xmlTag = reader.LocalName;

				// Construct look-up tables the first time that we are called.
				if (derivedClassMonikers == null)
				{
					ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
				}

				// Try to find a derived class with the matched moniker tag.
				Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass;
				// Unlike the instance table, this table also holds abstract descendants, since a
				// moniker refers to an element that already exists.
				if (derivedClassMonikers.TryGetValue(xmlTag, out derivedClass) && derivedClass != null)
				{
					var derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ObjectFlowElementSerializer;
					result = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
			}
			return result;
		}

		/// <summary>
		/// Overriding method to ensure that derived class moniker is deserialized correctly.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XML reader.</param>
		/// <param name="sourceRolePlayer">Domain element, which is one side of the IElementLink to be deserialized.</param>
		/// <param name="relDomainClassId">Class ID of the relationship being deserialized.</param>
		/// <param name="partition">Partition to de-serialize elements into.</param>
		/// <returns>Element moniker.</returns>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// A missing or empty attribute is reported as a missing moniker and yields null.
			string monikerString = Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			if (string.IsNullOrEmpty(monikerString))
			{
				ActivitySerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}

			var relationSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;
			// The reference is only recorded here. Resolving it to an actual element happens
			// later.
			Microsoft.VisualStudio.Modeling.Moniker moniker = relationSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, ObjectFlowElement.DomainClassId, monikerString, partition.Store);

			// The file, line and column let an unresolved moniker be reported at its place in the
			// source XML.
			moniker.Location = serializationContext.Location;

			var xmlLineInfo = reader as System.Xml.IXmlLineInfo;
			// Readers without line information leave the line and column unset.
			if (xmlLineInfo != null)
			{
				moniker.Line = xmlLineInfo.LineNumber;
				moniker.Column = xmlLineInfo.LinePosition;
			}

			return moniker;
		}

		private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// Add throws if two descendants share the same moniker tag.
			derivedClassMonikers = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			Microsoft.VisualStudio.Modeling.DomainClassInfo baseClassInfo = domainDataDirectory.GetDomainClass(ObjectFlowElement.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> domainDerivedClasses = baseClassInfo.AllDescendants;
			if (domainDerivedClasses != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo in domainDerivedClasses)
				{
					var domainClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (domainClassSerializer == null)
					{
						continue;
					}

					var tagName = domainClassSerializer.MonikerTagName;
					if (!string.IsNullOrEmpty(tagName))
					{
						derivedClassMonikers.Add(tagName, derivedClassInfo);
					}
				}
			}
		}
		#endregion

		#region Serialization methods
		/// <summary>
		/// Writes the xml moniker to the given writer.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to serialize.</param>
		/// <param name="writer">XmlWriter to be written to.</param>
		/// <param name="sourceRolePlayer">Optional source rolePlayer</param>
		/// <param name="relSerializer">Relationship serializer</param>
		public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			// Elements of this class are never written as monikers. Each attempt is reported as an
			// error instead.
			ActivitySerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ObjectFlowElement");
		}

		/// <summary>
		/// Write XML.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to serialize.</param>
		/// <param name="writer">XmlWriter to write XML content to.</param>
		/// <param name="rootElementSettings">Relevant information of the root element</param>
		public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			// Writing is always done by the derived serializer. This class only contributes child
			// elements.
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Write child elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element being serialized.</param>
		/// <param name="writer">XmlWriter positioned at the begin tag of the element, where child elements are to be written.</param>
		protected override void WriteElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);

			var objectFlowElement = element as ObjectFlowElement;
			// After a failure nothing more is written, which leaves the partial output for the
			// caller to discard.
			if (!serializationContext.Result.Failed)
			{
				WriteChildElements(serializationContext, objectFlowElement, writer);
			}
		}

		private static void WriteChildElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, ObjectFlowElement element, System.Xml.XmlWriter writer)
		{
			var links = ObjectFlow.GetLinksToObjectFlowFrom(element);
			// The wrapper is left out when there are no incoming links. Reading then sees no
			// objectFlowFrom element and creates no links, so the round trip matches.
			if (!serializationContext.Result.Failed && links.Count > 0)
			{
				writer.WriteStartElement("objectFlowFrom");

				foreach (var link in links)
				{
					// The loop stops at the first failure, but the end element below is still
					// written, so the XML stays balanced.
					if (serializationContext.Result.Failed)
					{
						break;
					}

					// Each link is written by the serializer of its own concrete class, so derived
					// link types keep their own tags.
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(link.GetDomainClass().Id);
					linkSerializer.Write(serializationContext, link, writer);
				}

				writer.WriteEndElement();
			}
		}
		#endregion

		#region Serialization methods (monikers)
		/// <summary>
		/// calculates an element's qualified name.
		/// </summary>
		/// <param name="directory">XmlDirectory containing XmlSerializers.</param>
		/// <param name="element">Element whose qualified name is required.</param>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if (directory == null)
			{
				throw new System.ArgumentNullException(nameof(directory));
			}
			if (element == null)
			{
				throw new System.ArgumentNullException(nameof(element));
			}

			// Serialize my own name
			var objectFlowElement = element as ObjectFlowElement;
			// The name comes from the element. Ownership comes from Actor, not from a containing
			// element.
			string result = objectFlowElement.Name;

			// Serialize my parent's qualifier
			string ownerQualifier = null;
			// With no Actor, the qualifier stays null and the element is treated as top level.
			Microsoft.VisualStudio.Modeling.ModelElement owner = objectFlowElement.Actor;
			if (owner != null)
			{
				var serializer = directory.GetSerializer(owner.GetDomainClass().Id);
				ownerQualifier = serializer.CalculateQualifiedName(directory, owner);
			}

			// For example, with no qualifier from the owner and Name "Data", the result is
			// "/Data".
			if (string.IsNullOrEmpty(ownerQualifier))
			{
				// If parent doesn't have a qualifier; this is a top-level element with no container
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, "/{0}", result);
			}

			// For example, with a fully qualified owner qualifier "Q" and Name "Data", the result
			// is "Q/Data". Otherwise the result is "/Q/Data".
			if (Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(ownerQualifier))
			{
				//  Normal: Parent has a qualifier so this element's qualifier is:
				//  Parent qualifier, and my name
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}/{1}", ownerQualifier, result);
			}

			// Anchored relative because this element would be resolved relative to a relationship owner somewhere
			// deep in the actual containment hierarchy.
			return string.Format(System.Globalization.CultureInfo.CurrentCulture, "/{0}/{1}", ownerQualifier, result);
		}

		///<summary>
		///Calculates this elements moniker qualifier.
		///</summary>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if (directory == null)
			{
				throw new System.ArgumentNullException(nameof(directory));
			}
			if (element == null)
			{
				throw new System.ArgumentNullException(nameof(element));
			}

			var objectFlowElement = element as ObjectFlowElement;
			// The qualifier is inherited from the Actor chain. Elements without an Actor have an
			// empty qualifier.
			Microsoft.VisualStudio.Modeling.ModelElement owner = objectFlowElement.Actor;
			if (owner != null)
			{
				var serializer = directory.GetSerializer(owner.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, owner);
			}

			return string.Empty;
		}
		#endregion
	}
}
#pragma warning restore 1591
