using System;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// Provides xml serialization and deserialization support for instances of class OutPortShape
	/// </summary>
	public class OutPortShapeSerializer : ComponentPortShapeSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Creates a new instance of class OutPortShapeSerializer
		/// </summary>
		public OutPortShapeSerializer() : base()
		{
		}

		/// <summary>
		/// Gets the Xml element name of the root element
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "outPortShape";
			}
		}

		/// <summary>
		/// Gets the Xml element name of the moniker element
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "outPortShapeMoniker";
			}
		}

		/// <summary>
		/// Gets the name of the attribute that represents the moniker value
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "Id";
			}
		}

 		/// <summary>
		/// Standard notification that an element instance was deserialized. 
		/// Overide to modify behavior.
		/// </summary>
		/// <param name="serializationContext">serialization context / param>
		/// <param name="element">Element that was deserialized / param>
		/// <param name="reader">reader</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			// Read XML attributes
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			//  Read XML child elements and references
			if (!serializationContext.Result.Failed)
			{
				// An empty element has no end tag, so there is nothing to descend into;
				// SkipToFirstChild would move past it.
				if (!reader.IsEmptyElement)
				{
					// move pass the OutPortShape element
					SerializationUtilities.SkipToFirstChild(reader);

					// Read the element
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						// read the child element
						base.ReadElements(serializationContext, element, reader);

						// found an unexpected element
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							// Report error unexpected element
							ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							// Skipping the unexpected element keeps the loop going over its
							// siblings, so one stray element reports an error without stopping the
							// rest of the load.
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}

			// Runs whether or not the body was read, so the reader always ends past this element's
			// end tag; an empty element or a failed attribute read is skipped here instead of
			// inside the loop.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Finds the concrete class that is represented by the current element and attempts to create an instance of it.
		/// Override to extend resolution of XmlTagName and class. Only needed if XmlTagName is not flagged to determine the
		/// concrete class with a specific method. For example only need to override if there is more than one concrete class
		/// with the same XmlTagName
		/// </summary>
		/// <param name="serializationContext">serialization context / param>
		/// <param name="reader">reader</param>
		/// <param name="partition">Partition that will be the home of this new element</param>
		/// <returns>A new instance of a ModelElement</returns>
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
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// Tag matching uses the current culture, the same comparer the lookup tables are
				// built with.
				if (String.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// setup lookup table of derived classes
					if (derivedClasses == null)
					{
						// Built lazily on the first tag that is not this class's own, then reused
						// for every later lookup through this serializer instance.
						this.ConstructDerivedClassesLookupTable( serializationContext, partition.DomainDataDirectory );
					}

					DomainClassInfo derivedClass = null;
					// A tag matching neither this class nor a concrete derived class leaves
					// element null, so the caller can try another serializer.
					if (derivedClasses.TryGetValue(localName, out derivedClass))
					{
						if (derivedClass != null)
						{
							// The derived class's serializer is expected to derive from
							// OutPortShapeSerializer; if it does not, the as-cast gives null and
							// the next line throws NullReferenceException.
							OutPortShapeSerializer serializer = serializationContext.Directory.GetSerializer( derivedClass.Id ) as OutPortShapeSerializer;
							element = serializer.CreateInstance(serializationContext, reader, partition);
						}
					}
				}
			}
			return element;
		}

		/// <summary>
		/// Performs the create instance
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="reader">The XmlReader for the input stream</param>
		/// <param name="partition">Resulting Partition</param>
		/// <returns>ModelElement</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			string id = reader.GetAttribute("Id");
			Guid guid;

			try
			{
				// A missing or empty Id does not fail the load: the shape gets a fresh Guid and a
				// MissingId message is reported, so later references to it by the old id cannot
				// resolve.
				if (String.IsNullOrEmpty(id))
				{
					guid = Guid.NewGuid();
					ComponentsDesignerSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, guid);
				}
				else
				{
					// Throws FormatException or OverflowException on malformed text; the handlers
					// below report those as an invalid Id and return null, so the caller gets no
					// element.
					guid = new Guid(id);
				}

				return new OutPortShape(partition,new PropertyAssignment(ElementFactory.IdPropertyAssignment,guid));
			}

			// Catch anything data related
			catch (ArgumentNullException)
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), id);
			}
			catch (FormatException)
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), id);
			}
			catch (OverflowException)
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), id);
			}
			// Reached only after a malformed Id has been reported.
			return null;
		}

		/// <summary>
		/// Constructs the lookup tables for element type resolution.
		/// </summary>
		/// <param name="serializationContext">Serialization context. Required for finding the element serializer by its id.</param>
		/// <param name="domainDataDirectory">Directory containing all domain data structures.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// create dictionert using culture keys
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			// Walks every descendant of OutPortShape, not only direct subclasses.
			DomainClassInfo myClass = domainDataDirectory.GetDomainClass(OutPortShape.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> descendants = myClass.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo derivedClass in descendants)
				{
					// Only worry about concrete classes
					if (derivedClass.ImplementationClass.IsAbstract)
					{
						continue;
					}

					// Find the serializer for this class. If the class
					// doesn't have a serializer, it's not serializable
					// so we don't have to worry about redirecting it.
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer( derivedClass.Id );
					if (serializer == null)
					{
						continue;
					}

					// Does the serializer think this is a valid class to redirect?
					string tagName = serializer.XmlTagName;
					// Add throws ArgumentException if two derived classes report the same tag
					// name.
					if (!string.IsNullOrEmpty(tagName))
					{
						this.derivedClasses.Add( tagName, derivedClass );
					}
				}
			}
		}

		/// <summary>
		/// Try to create an instance of a moniker
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="reader">XmlReader to read the moniker</param>
		/// <param name="sourceRolePlayer">Source RolePlayer for moniker.</param>
		/// <param name="relDomainClassId">Id of the relationship.</param>
		/// <param name="partition">Store for new instance of moniker and rolePlayer.</param>
		/// <returns>A new instance of a ModelElement</returns>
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
				string localName = reader.LocalName;
				if (String.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// setup lookup table of derived class monikers
					if (derivedClassMonikers == null)
					{
						// Built lazily like the element table, but abstract classes are kept,
						// because a reference may name any class in the hierarchy.
						this.ConstructDerivedClassMonikersLookupTable( serializationContext, partition.DomainDataDirectory );
					}

					DomainClassInfo derivedClass = null;
					// An unknown moniker tag gives a null moniker rather than an error.
					if (derivedClassMonikers.TryGetValue(localName, out derivedClass))
					{
						if (derivedClass != null)
						{
							// Same assumption as the element path: a non-OutPortShapeSerializer
							// here makes the next call throw.
							OutPortShapeSerializer serializer = serializationContext.Directory.GetSerializer( derivedClass.Id ) as OutPortShapeSerializer;
							moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
						}
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Performs the create instance
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="reader">The XmlReader for the input stream</param>
		/// <param name="sourceRolePlayer">Source RolePlayer for moniker.</param>
		/// <param name="relDomainClassId">Id of the relationship.</param>
		/// <param name="partition">Partition that will be the home of the new instance</param>
		/// <returns>ModelElement</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string id = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			// Unlike element ids, a missing moniker id is an error with no generated fallback,
			// since a reference to an unknown element cannot be invented.
			if (String.IsNullOrEmpty(id))
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}

			try
			{
				Guid guid = new Guid(id);
				// Re-formatting the parsed Guid to "D" form gives every spelling of the same Guid
				// one key, for example braces or upper case, so it matches the id written by
				// CalculateQualifiedName.
				id = guid.ToString("D", CultureInfo.CurrentCulture);

				// The key carries the relationship and OutPortShape.DomainClassId; the reference
				// is resolved against elements of that class later, not here.
				Moniker moniker = new Moniker(new MonikerKey(id, relDomainClassId, OutPortShape.DomainClassId, partition.Store), partition.Store);
				moniker.Location = serializationContext.Location;
				// Line and column are recorded only when the reader can supply them, so an
				// unresolved reference can be reported at its position in the file.
				IXmlLineInfo info = reader as IXmlLineInfo;
				if (info != null)
				{
					moniker.Line = info.LineNumber;
					moniker.Column = info.LinePosition;
				}

				return moniker;
			}

			// Catch anything data related
			catch (FormatException)
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), id);
			}
			catch (OverflowException)
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), id);
			}
			return null;
		}

		/// <summary>
		/// Constructs the lookup tables for moniker type resolution.
		/// </summary>
		/// <param name="serializationContext">Serialization context. Required for finding the element serializer by its id.</param>
		/// <param name="domainDataDirectory">Directory containing all domain data structures.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// create dictionert using culture keys
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo myClass = domainDataDirectory.GetDomainClass(OutPortShape.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> descendants = myClass.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo derivedClass in descendants)
				{
					// Find the serializer for this class. If the class
					// doesn't have a serializer, it's not serializable
					// so we don't have to worry about redirecting it.
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer( derivedClass.Id );
					if (serializer == null)
					{
						continue;
					}

					// Does the serializer think this is a valid class to redirect?
					string monikerTagName = serializer.MonikerTagName;
					if (!string.IsNullOrEmpty(monikerTagName))
					{
						// Add throws ArgumentException if two derived classes share a moniker tag
						// name.
						this.derivedClassMonikers.Add( monikerTagName, derivedClass );
					}
				}
			}
		}

		/// <summary>
		/// Writes a moniker that refers to an element instance.
		/// Overide to modify behavior.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element that is referred to.</param>
		/// <param name="writer">Output XmlWriter.</param>
		/// <param name="sourceRolePlayer">Source RolePlayer.</param>
		/// <param name="relSerializer">Serializer for moniker's relationship.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}
			if (sourceRolePlayer == null)
			{
				throw new ArgumentNullException("sourceRolePlayer");
			}
			if (relSerializer == null)
			{
				throw new ArgumentNullException("relSerializer");
			}

			// Calculate moniker
			String monikerAttribute = this.CalculateQualifiedName(serializationContext.Directory, element);

			// Write moniker
			writer.WriteStartElement(this.MonikerTagName);
			// The attribute value is the element's Guid in "D" form from CalculateQualifiedName,
			// matching what CreateMonikerInstance parses back.
			writer.WriteAttributeString(this.MonikerAttributeName, monikerAttribute);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes an element instance to the output stream.
		/// Overide to modify behavior.
		/// </summary>
		/// <param name="serializationContext">serialization context / param>
		/// <param name="element">Element that is serialized / param>
		/// <param name="writer">The XmlWriter for the output stream</param>
		/// <param name="rootElementSettings">Information on the root element being serialized</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}

			// Write the start tag
			if (rootElementSettings != null && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				// The namespace is written only when the root settings give one; otherwise the
				// element goes out without it.
				writer.WriteStartElement(this.XmlTagName,rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}

			/* Model version */
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				// Version.ToString(4) throws ArgumentException if the version lacks build or
				// revision parts, so the root version must have all four.
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}

			// The Id is always written, so a reload recreates the shape under the same Guid and
			// monikers that refer to it still resolve.
			writer.WriteAttributeString("Id",element.Id.ToString("D",CultureInfo.CurrentCulture));

			// write out properties that do not involve element references as xml attributes
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			// element references and inline relationships
			if (!serializationContext.Result.Failed)
			{
				// write inline child elements
				base.WriteElements(serializationContext, element, writer);
			}

			// write the element end tag
			writer.WriteEndElement();
		}

		/// <summary>
		/// Create a fully qualified string representing an element.
		/// </summary>
        /// <param name="directory">DomainXmlSerializerDirectory.</param>
        /// <param name="element">The OutPortShape element being serialized</param>
        /// <returns>String representing element.</returns>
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

			// A non-OutPortShape element makes target null and the next line throws
			// NullReferenceException.
			OutPortShape target = element as OutPortShape;
			return target.Id.ToString("D",CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Qualified string to use for monikers that represent element.
		/// </summary>
        /// <param name="directory">DomainXmlSerializerDirectory.</param>
        /// <param name="element">OutPortShape Element being serialized.</param>
        /// <returns>String to serialize in moniker element.</returns>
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
			// Ids are Guids that are unique across the store, so monikers need no qualifier.
			return string.Empty;
		}
	}
}
