using System;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// Help for creating connections between between <see cref="T:dorbevo.Modelling.Components.InPort" /> and <see cref="T:dorbevo.Modelling.Components.OutPort" /> elements
	/// </summary>
	public static class ConnectionBuilder
	{
		/// <summary>
		/// Determines whether the candidate inport can connect to an outport (either at the same level or as parent output).
		/// </summary>
		/// <param name="candidate">The candidate.</param>
		/// <returns>
		///   <c>true</c> if [can accept in port as source] [the specified candidate]; otherwise, <c>false</c>.
		/// </returns>
		private static bool CanAcceptInPortAsSource(InPort candidate)
		{
			// An in-port can start a connection only when its component has child components,
			// because the in-port's outgoing links lead inward to a child's in-port or out to its
			// own component's out-port. A leaf component's in-port returns false here.
			return candidate.Component.Children.Count > 0;
		}
		/// <summary>
		/// Determines whether the candidate outport can connect to an inport (either at the same level or as parent input).
		/// </summary>
		/// <param name="candidate">The candidate.</param>
		/// <returns>
		///   <c>true</c> if [can accept out port as target] [the specified candidate]; otherwise, <c>false</c>.
		/// </returns>
		private static bool CanAcceptOutPortAsTarget(OutPort candidate)
		{
			// An out-port can end a connection only when its component has child components, since
			// links that end on an out-port come from inside the same component or from a child's
			// out-port. A leaf component's out-port returns false here.
			return candidate.Component.Children.Count > 0;
		}
		/// <summary>
		/// Determines whether the specified source in port can accept the specified target out port (either at the same level or as child output).
		/// </summary>
		/// <param name="sourceInPort">The source in port.</param>
		/// <param name="targetOutPort">The target out port.</param>
		/// <returns>
		///   <c>true</c> if the specified source in port can accept in port as source, and the specified target out port can accept out port as target; otherwise, <c>false</c>.
		/// </returns>
		private static bool CanAcceptInPortAndOutPortAsSourceAndTarget(InPort sourceInPort, OutPort targetOutPort)
		{
			// An in-port may link to an out-port only on the same component, which passes a value
			// straight through that component.
			return sourceInPort.Component == targetOutPort.Component;
		}
		/// <summary>
		/// Determines whether the specified source in port can accept the specified target out port (either at the same level or as child input).
		/// </summary>
		/// <param name="sourceInPort">The source in port.</param>
		/// <param name="targetInPort">The target out port.</param>
		/// <returns>
		///   <c>true</c> if the specified source in port can accept in port as source, and the specified target out port can accept out port as target; otherwise, <c>false</c>.
		/// </returns>
		private static bool CanAcceptInPortAndInPortAsSourceAndTarget(InPort sourceInPort, InPort targetInPort)
		{
			// An in-port may link to another in-port only when the target's component is a direct
			// child of the source's component, so input flows one level down. A target whose
			// component has no parent never matches a non-null source component.
			return sourceInPort.Component == targetInPort.Component.Parent;
		}
		/// <summary>
		/// Determines whether the specified source out port can accept the specified target out port (either at the same level or as child output).
		/// </summary>
		/// <param name="sourceOutPort">The source out port.</param>
		/// <param name="targetOutPort">The target out port.</param>
		/// <returns>
		///   <c>true</c> if the specified source out port can accept in port as source, and the specified target out port can accept out port as target; otherwise, <c>false</c>.
		/// </returns>
		private static bool CanAcceptOutPortAndOutPortAsSourceAndTarget(OutPort sourceOutPort, OutPort targetOutPort)
		{
			// An out-port may link to another out-port only when the source's component is a
			// direct child of the target's component, so output flows one level up.
			return sourceOutPort.Component.Parent == targetOutPort.Component;
		}
		/// <summary>
		/// Determines whether the specified candidate can be eventually connected from.
		/// </summary>
		/// <param name="candidate">The candidate.</param>
		/// <returns>
		///   <c>true</c> if the specified candidate can be eventually connected from; otherwise, <c>false</c>.
		/// </returns>
		public static bool CanAcceptSource(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}
			/* Inport and Outport are the only allowed connection endpoints and they are mutually exclusive.
			 * This can be replaced with a more sophisticated type detection system, but we don't need one for the current purpose. */
			if (candidate is InPort)
			{
				// In-ports pass this check only when their component has children.
				return CanAcceptInPortAsSource((InPort)candidate);
			}
			if (candidate is OutPort)
			{
				// Out-ports are always accepted as a source. Their target is checked only once
				// both ends are known.
				return true;
			}
			return false;
		}
		/// <summary>
		/// Determines whether the specified candidate can be eventually connected to.
		/// </summary>
		/// <param name="candidate">The candidate.</param>
		/// <returns>
		///   <c>true</c> if the specified candidate can be eventually connected to; otherwise, <c>false</c>.
		/// </returns>
		public static bool CanAcceptTarget(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}
			/* Inport and Outport are the only allowed connection endpoints and they are mutually exclusive.
			 * This can be replaced with a more sophisticated type detection system, but we don't need one for the current purpose. */
			if (candidate is OutPort)
			{
				// Out-ports are accepted as a target only when their component has children.
				return CanAcceptOutPortAsTarget((OutPort)candidate);
			}
			if (candidate is InPort)
			{
				// In-ports are always accepted as a target. Their source is checked only once both
				// ends are known.
				return true;
			}
			return false;
		}
		/// <summary>
		/// Determines whether a connection can be created between the specified source and target elements.
		/// </summary>
		/// <param name="candidateSource">The candidate source.</param>
		/// <param name="candidateTarget">The candidate target.</param>
		/// <returns>
		///   <c>true</c> if a connection can be created between the specified source and target; otherwise, <c>false</c>.
		/// </returns>
		/// <exception cref="T:System.ArgumentNullException">candidateSource</exception>
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			if (candidateSource == null)
			{
				if (candidateTarget != null)
				{
					// A target with no source is a caller error and throws. Both ends null simply
					// returns false.
					throw new ArgumentNullException("candidateSource");
				}
				return false;
			}
			bool canAccept = CanAcceptSource(candidateSource);
			if (!canAccept)
			{
				return canAccept;
			}
			if (candidateTarget == null)
			{
				// With no target yet, only the source is judged. This lets a drag start before its
				// end point is picked.
				return canAccept;
			}
			/* Let's evaluate all possible combinations. */
			if (candidateSource is InPort)
			{
				if (candidateTarget is OutPort)
				{
					InPort sourceInPort = (InPort)candidateSource;
					OutPort targetOutPort = (OutPort)candidateTarget;
					if (!CanAcceptInPortAndOutPortAsSourceAndTarget(sourceInPort, targetOutPort))
					{
						return false;
					}
					// A second link between the same pair is rejected, so duplicate connections
					// are never created. The null checks cannot fire here, because both ends were
					// already type-tested as non-null.
					if (targetOutPort == null || sourceInPort == null || Connection.GetLinks(sourceInPort, targetOutPort).Count > 0)
					{
						return false;
					}
					return true;
				}
				if (candidateTarget is InPort)
				{
					InPort sourceInPort = (InPort)candidateSource;
					InPort targetInPort = (InPort)candidateTarget;
					if (!CanAcceptInPortAndInPortAsSourceAndTarget(sourceInPort, targetInPort))
					{
						return false;
					}
					if (targetInPort == null || sourceInPort == null || Connection.GetLinks(sourceInPort, targetInPort).Count > 0)
					{
						return false;
					}
					return true;
				}
			}
			if (candidateSource is OutPort)
			{
				if (candidateTarget is OutPort)
				{
					OutPort sourceOutPort = (OutPort)candidateSource;
					OutPort targetOutPort = (OutPort)candidateTarget;
					if (!CanAcceptOutPortAndOutPortAsSourceAndTarget(sourceOutPort, targetOutPort))
					{
						return false;
					}
					if (targetOutPort == null || sourceOutPort == null || Connection.GetLinks(sourceOutPort, targetOutPort).Count > 0)
					{
						return false;
					}
					return true;
				}
				if (candidateTarget is InPort)
				{
					OutPort sourceOutPort = (OutPort)candidateSource;
					InPort targetInPort = (InPort)candidateTarget;
					// An out-port to in-port link has no structural rule in this method. Only
					// duplicates are refused.
					if (targetInPort == null || sourceOutPort == null || Connection.GetLinks(sourceOutPort, targetInPort).Count > 0)
					{
						return false;
					}
					return true;
				}
			}
			// Any other pair of element types, or a source that is neither port type, is refused.
			return false;
		}
		/// <summary>
		/// Connects the specified source to the target.
		/// </summary>
		/// <param name="source">The source element.</param>
		/// <param name="target">The target element.</param>
		/// <returns>An <see cref="T:Microsoft.VisualStudio.Modeling.ElementLink" /> between the source and target.</returns>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="source" /> parameter cannot be <c>null</c>. or <paramref name="target" /> parameter cannot be <c>null</c>.</exception>
		/// <remarks>The connection between source and target is created abstractly which means that it is created with the instances
		/// of classes of the domain model. Currently, no <see cref="T:Microsoft.VisualStudio.Modeling.Diagrams.ConnectorShape" /> instances are
		/// created.</remarks>
		public static ElementLink Connect(ModelElement source, ModelElement target)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}
			// Connect relies on the same rules as CanAcceptSourceAndTarget, so every link it
			// creates has passed the duplicate check.
			if (CanAcceptSourceAndTarget(source, target))
			{
				if (source is InPort)
				{
					if (target is OutPort)
					{
						InPort sourceInPort = (InPort)source;
						OutPort targetOutPort = (OutPort)target;
						ElementLink elementLink = new Connection(sourceInPort, targetOutPort);
						// Links are given a unique name only if their domain class defines a name
						// property.
						if (DomainClassInfo.HasNameProperty(elementLink))
						{
							DomainClassInfo.SetUniqueName(elementLink);
						}
						return elementLink;
					}
					if (target is InPort)
					{
						InPort sourceInPort = (InPort)source;
						InPort targetInPort = (InPort)target;
						ElementLink elementLink = new Connection(sourceInPort, targetInPort);
						if (DomainClassInfo.HasNameProperty(elementLink))
						{
							DomainClassInfo.SetUniqueName(elementLink);
						}
						return elementLink;
					}
				}
				if (source is OutPort)
				{
					if (target is OutPort)
					{
						OutPort sourceOutPort = (OutPort)source;
						OutPort targetOutPort = (OutPort)target;
						ElementLink elementLink = new Connection(sourceOutPort, targetOutPort);
						if (DomainClassInfo.HasNameProperty(elementLink))
						{
							DomainClassInfo.SetUniqueName(elementLink);
						}
						return elementLink;
					}
					if (target is InPort)
					{
						OutPort sourceOutPort = (OutPort)source;
						InPort targetInPort = (InPort)target;
						ElementLink elementLink = new Connection(sourceOutPort, targetInPort);
						if (DomainClassInfo.HasNameProperty(elementLink))
						{
							DomainClassInfo.SetUniqueName(elementLink);
						}
						return elementLink;
					}
				}
			}
			// Reached when the pair is refused, including duplicates and wrong port kinds. In that
			// case no link is created.
			throw new InvalidOperationException();
		}
	}
}
