/*
 * Each static class here decides whether two model elements may be joined by one relationship kind
 * and then creates that link. CanAcceptSource and CanAcceptTarget check a single element's type.
 * CanAcceptSourceAndTarget checks the source, then the source/target type pairing, then that no
 * link of that kind already joins the pair. The connection types in the connect actions call
 * CanAcceptSource while only the source shape is known, then CanAcceptSourceAndTarget, and finally
 * Connect. Connect runs the same pair check again and throws InvalidOperationException when it
 * fails, so callers should ask before connecting.
 */
#pragma warning disable 1591

namespace dorbevo.Modelling.UseCases
{
	#region ConnectBuilderHelpers

	/// <summary>
	/// Association accepts an Actor or a UseCase at either end, so all four pairings (Actor-Actor,
	/// Actor-UseCase, UseCase-Actor, UseCase-UseCase) are allowed.
	/// </summary>
	public static class ConnectAssociation
	{
		/// <summary>
		/// A null candidate returns false instead of throwing, so hit-testing empty diagram space
		/// simply gives a refusal.
		/// </summary>
		public static bool CanAcceptSource(global::Microsoft.VisualStudio.Modeling.ModelElement candidate)
		{
			if (candidate == null) return false;if (candidate is Actor) return true;if (candidate is UseCase) return true;return false;
		}

		/// <summary>
		/// CanAcceptSourceAndTarget does not call this method; it checks the target type through
		/// its own branches, so the two must be kept in step by hand.
		/// </summary>
		public static bool CanAcceptTarget(global::Microsoft.VisualStudio.Modeling.ModelElement candidate)
		{
			if (candidate == null) return false;if (candidate is Actor) return true;if (candidate is UseCase) return true;return false;
		}

		public static bool CanAcceptSourceAndTarget(global::Microsoft.VisualStudio.Modeling.ModelElement candidateSource, global::Microsoft.VisualStudio.Modeling.ModelElement candidateTarget)
		{
			// A null source with a null target is a plain refusal, but a target without a source
			// is treated as a caller error and throws.
			if (candidateSource == null)
			{
				if (candidateTarget != null) throw new global::System.ArgumentNullException("candidateSource");
				return false;
			}
			
			// With a null target the result is the source check alone, so (Actor, null) returns
			// true; this is the query made before a target is chosen.
			bool acceptSource = CanAcceptSource(candidateSource);
			if (!acceptSource || candidateTarget == null) return acceptSource;
			// The nested type tests select one of four pairings; a target of any other type falls
			// through to the final false.
			if (candidateSource is Actor)
			{
				if (candidateTarget is Actor)
				{
					var sourceElement = candidateSource as Actor;
// After the is-test the as-casts cannot yield null, so the guard that decides is the link count:
// if GetLinks already finds an Association from this source to this target, a second one is
// refused.
var targetElement = candidateTarget as Actor;if (targetElement == null || sourceElement == null || global::dorbevo.Modelling.UseCases.Association.GetLinks(sourceElement, targetElement).Count > 0) return false;else return true;
				}
				else if (candidateTarget is UseCase)
				{
					var sourceElement = candidateSource as Actor;
var targetElement = candidateTarget as UseCase;if (targetElement == null || sourceElement == null || global::dorbevo.Modelling.UseCases.Association.GetLinks(sourceElement, targetElement).Count > 0) return false;else return true;
				}
				
			}
			else if (candidateSource is UseCase)
			{
				if (candidateTarget is Actor)
				{
					var sourceElement = candidateSource as UseCase;
var targetElement = candidateTarget as Actor;if (targetElement == null || sourceElement == null || global::dorbevo.Modelling.UseCases.Association.GetLinks(sourceElement, targetElement).Count > 0) return false;else return true;
				}
				else if (candidateTarget is UseCase)
				{
					var sourceElement = candidateSource as UseCase;
var targetElement = candidateTarget as UseCase;if (targetElement == null || sourceElement == null || global::dorbevo.Modelling.UseCases.Association.GetLinks(sourceElement, targetElement).Count > 0) return false;else return true;
				}
				
			}
			
			// Reached when the source is accepted but the target is neither Actor nor UseCase, for
			// example an Actor paired with a Comment.
			return false;
		}

		/// <summary>
		/// Returns the new link typed as ElementLink, so callers that need the Association itself
		/// must cast.
		/// </summary>
		public static global::Microsoft.VisualStudio.Modeling.ElementLink Connect(global::Microsoft.VisualStudio.Modeling.ModelElement source, global::Microsoft.VisualStudio.Modeling.ModelElement target)
		{
			// Unlike CanAcceptSourceAndTarget, a null target here is an error rather than a
			// source-only query.
			if (source == null) throw new global::System.ArgumentNullException("source");
			if (target == null) throw new global::System.ArgumentNullException("target");
			
			// A wrong type or an existing duplicate skips every branch and reaches the throw at
			// the end.
			if (CanAcceptSourceAndTarget(source, target))
			{
				if (source is Actor)
				{
					if (target is Actor)
					{
						global::dorbevo.Modelling.UseCases.Actor sourceElement = source as global::dorbevo.Modelling.UseCases.Actor;
// The constructor links the two role players; like any change to the modeling store, this needs an
// open transaction. A unique name is assigned only when the relationship's domain class has a name
// property.
global::dorbevo.Modelling.UseCases.Actor targetElement = target as global::dorbevo.Modelling.UseCases.Actor;global::Microsoft.VisualStudio.Modeling.ElementLink newRelationship = new Association(sourceElement, targetElement);if (global::Microsoft.VisualStudio.Modeling.DomainClassInfo.HasNameProperty(newRelationship)) { global::Microsoft.VisualStudio.Modeling.DomainClassInfo.SetUniqueName(newRelationship); }return newRelationship;
					}
					else if (target is UseCase)
					{
						global::dorbevo.Modelling.UseCases.Actor sourceElement = source as global::dorbevo.Modelling.UseCases.Actor;
global::dorbevo.Modelling.UseCases.UseCase targetElement = target as global::dorbevo.Modelling.UseCases.UseCase;global::Microsoft.VisualStudio.Modeling.ElementLink newRelationship = new Association(sourceElement, targetElement);if (global::Microsoft.VisualStudio.Modeling.DomainClassInfo.HasNameProperty(newRelationship)) { global::Microsoft.VisualStudio.Modeling.DomainClassInfo.SetUniqueName(newRelationship); }return newRelationship;
					}
					
				}
				else if (source is UseCase)
				{
					if (target is Actor)
					{
						global::dorbevo.Modelling.UseCases.UseCase sourceElement = source as global::dorbevo.Modelling.UseCases.UseCase;
global::dorbevo.Modelling.UseCases.Actor targetElement = target as global::dorbevo.Modelling.UseCases.Actor;global::Microsoft.VisualStudio.Modeling.ElementLink newRelationship = new Association(sourceElement, targetElement);if (global::Microsoft.VisualStudio.Modeling.DomainClassInfo.HasNameProperty(newRelationship)) { global::Microsoft.VisualStudio.Modeling.DomainClassInfo.SetUniqueName(newRelationship); }return newRelationship;
					}
					else if (target is UseCase)
					{
						global::dorbevo.Modelling.UseCases.UseCase sourceElement = source as global::dorbevo.Modelling.UseCases.UseCase;
global::dorbevo.Modelling.UseCases.UseCase targetElement = target as global::dorbevo.Modelling.UseCases.UseCase;global::Microsoft.VisualStudio.Modeling.ElementLink newRelationship = new Association(sourceElement, targetElement);if (global::Microsoft.VisualStudio.Modeling.DomainClassInfo.HasNameProperty(newRelationship)) { global::Microsoft.VisualStudio.Modeling.DomainClassInfo.SetUniqueName(newRelationship); }return newRelationship;
					}
					
				}
				
			}
			// Thrown only when the pair check refused the elements, since every accepted pairing
			// returns from a branch above.
			throw new global::System.InvalidOperationException();
		}
	}

	/// <summary>
	/// Generalization follows exactly the same type rules as Association; only the relationship
	/// class that is checked for duplicates and created differs.
	/// </summary>
	public static class ConnectGeneralization
	{
		public static bool CanAcceptSource(global::Microsoft.VisualStudio.Modeling.ModelElement candidate)
		{
			if (candidate == null) return false;if (candidate is Actor) return true;if (candidate is UseCase) return true;return false;
		}

		public static bool CanAcceptTarget(global::Microsoft.VisualStudio.Modeling.ModelElement candidate)
		{
			if (candidate == null) return false;if (candidate is Actor) return true;if (candidate is UseCase) return true;return false;
		}

		/// <summary>
		/// A null source throws only if a target was supplied; with both null the answer is false.
		/// </summary>
		public static bool CanAcceptSourceAndTarget(global::Microsoft.VisualStudio.Modeling.ModelElement candidateSource, global::Microsoft.VisualStudio.Modeling.ModelElement candidateTarget)
		{
			if (candidateSource == null)
			{
				if (candidateTarget != null) throw new global::System.ArgumentNullException("candidateSource");
				return false;
			}
			
			bool acceptSource = CanAcceptSource(candidateSource);
			// A null target returns the source verdict, so (UseCase, null) gives true.
			if (!acceptSource || candidateTarget == null) return acceptSource;
			if (candidateSource is Actor)
			{
				if (candidateTarget is Actor)
				{
					var sourceElement = candidateSource as Actor;
// A pair is refused as soon as GetLinks finds one Generalization from this source to this target.
var targetElement = candidateTarget as Actor;if (targetElement == null || sourceElement == null || global::dorbevo.Modelling.UseCases.Generalization.GetLinks(sourceElement, targetElement).Count > 0) return false;else return true;
				}
				else if (candidateTarget is UseCase)
				{
					var sourceElement = candidateSource as Actor;
var targetElement = candidateTarget as UseCase;if (targetElement == null || sourceElement == null || global::dorbevo.Modelling.UseCases.Generalization.GetLinks(sourceElement, targetElement).Count > 0) return false;else return true;
				}
				
			}
			else if (candidateSource is UseCase)
			{
				if (candidateTarget is Actor)
				{
					var sourceElement = candidateSource as UseCase;
var targetElement = candidateTarget as Actor;if (targetElement == null || sourceElement == null || global::dorbevo.Modelling.UseCases.Generalization.GetLinks(sourceElement, targetElement).Count > 0) return false;else return true;
				}
				else if (candidateTarget is UseCase)
				{
					var sourceElement = candidateSource as UseCase;
var targetElement = candidateTarget as UseCase;if (targetElement == null || sourceElement == null || global::dorbevo.Modelling.UseCases.Generalization.GetLinks(sourceElement, targetElement).Count > 0) return false;else return true;
				}
				
			}
			
			// Reached only for an accepted source with a target that is neither Actor nor UseCase.
			return false;
		}

		public static global::Microsoft.VisualStudio.Modeling.ElementLink Connect(global::Microsoft.VisualStudio.Modeling.ModelElement source, global::Microsoft.VisualStudio.Modeling.ModelElement target)
		{
			if (source == null) throw new global::System.ArgumentNullException("source");
			if (target == null) throw new global::System.ArgumentNullException("target");
			
			// Repeats the full check, so a duplicate Generalization is never created even if the
			// caller skipped its own check.
			if (CanAcceptSourceAndTarget(source, target))
			{
				if (source is Actor)
				{
					if (target is Actor)
					{
						global::dorbevo.Modelling.UseCases.Actor sourceElement = source as global::dorbevo.Modelling.UseCases.Actor;
// A unique name is set only when the Generalization domain class has a name property.
global::dorbevo.Modelling.UseCases.Actor targetElement = target as global::dorbevo.Modelling.UseCases.Actor;global::Microsoft.VisualStudio.Modeling.ElementLink newRelationship = new Generalization(sourceElement, targetElement);if (global::Microsoft.VisualStudio.Modeling.DomainClassInfo.HasNameProperty(newRelationship)) { global::Microsoft.VisualStudio.Modeling.DomainClassInfo.SetUniqueName(newRelationship); }return newRelationship;
					}
					else if (target is UseCase)
					{
						global::dorbevo.Modelling.UseCases.Actor sourceElement = source as global::dorbevo.Modelling.UseCases.Actor;
global::dorbevo.Modelling.UseCases.UseCase targetElement = target as global::dorbevo.Modelling.UseCases.UseCase;global::Microsoft.VisualStudio.Modeling.ElementLink newRelationship = new Generalization(sourceElement, targetElement);if (global::Microsoft.VisualStudio.Modeling.DomainClassInfo.HasNameProperty(newRelationship)) { global::Microsoft.VisualStudio.Modeling.DomainClassInfo.SetUniqueName(newRelationship); }return newRelationship;
					}
					
				}
				else if (source is UseCase)
				{
					if (target is Actor)
					{
						global::dorbevo.Modelling.UseCases.UseCase sourceElement = source as global::dorbevo.Modelling.UseCases.UseCase;
global::dorbevo.Modelling.UseCases.Actor targetElement = target as global::dorbevo.Modelling.UseCases.Actor;global::Microsoft.VisualStudio.Modeling.ElementLink newRelationship = new Generalization(sourceElement, targetElement);if (global::Microsoft.VisualStudio.Modeling.DomainClassInfo.HasNameProperty(newRelationship)) { global::Microsoft.VisualStudio.Modeling.DomainClassInfo.SetUniqueName(newRelationship); }return newRelationship;
					}
					else if (target is UseCase)
					{
						global::dorbevo.Modelling.UseCases.UseCase sourceElement = source as global::dorbevo.Modelling.UseCases.UseCase;
global::dorbevo.Modelling.UseCases.UseCase targetElement = target as global::dorbevo.Modelling.UseCases.UseCase;global::Microsoft.VisualStudio.Modeling.ElementLink newRelationship = new Generalization(sourceElement, targetElement);if (global::Microsoft.VisualStudio.Modeling.DomainClassInfo.HasNameProperty(newRelationship)) { global::Microsoft.VisualStudio.Modeling.DomainClassInfo.SetUniqueName(newRelationship); }return newRelationship;
					}
					
				}
				
			}
			// Any refused pair ends here instead of returning null.
			throw new global::System.InvalidOperationException();
		}
	}

	/// <summary>
	/// Extend is narrower than the previous two: both ends must be a UseCase.
	/// </summary>
	public static class ConnectExtend
	{
		public static bool CanAcceptSource(global::Microsoft.VisualStudio.Modeling.ModelElement candidate)
		{
			// An Actor returns false here, so an Extend drag cannot begin on an Actor.
			if (candidate == null) return false;if (candidate is UseCase) return true;return false;
		}

		public static bool CanAcceptTarget(global::Microsoft.VisualStudio.Modeling.ModelElement candidate)
		{
			if (candidate == null) return false;if (candidate is UseCase) return true;return false;
		}

		public static bool CanAcceptSourceAndTarget(global::Microsoft.VisualStudio.Modeling.ModelElement candidateSource, global::Microsoft.VisualStudio.Modeling.ModelElement candidateTarget)
		{
			if (candidateSource == null)
			{
				if (candidateTarget != null) throw new global::System.ArgumentNullException("candidateSource");
				return false;
			}
			
			bool acceptSource = CanAcceptSource(candidateSource);
			// A rejected source or a missing target stops here, so (UseCase, null) returns true
			// and (Actor, anything) returns false.
			if (!acceptSource || candidateTarget == null) return acceptSource;
			if (candidateSource is UseCase)
			{
				if (candidateTarget is UseCase)
				{
					var sourceElement = candidateSource as UseCase;
// Nothing compares source and target, so a UseCase can be extended to itself once; a second Extend
// between the same pair is refused by the link count.
var targetElement = candidateTarget as UseCase;if (targetElement == null || sourceElement == null || global::dorbevo.Modelling.UseCases.Extend.GetLinks(sourceElement, targetElement).Count > 0) return false;else return true;
				}
				
			}
			
			// Reached for a UseCase source with a non-UseCase target, for example a UseCase to an
			// Actor.
			return false;
		}

		/// <summary>
		/// Both arguments must be non-null; ArgumentNullException names the missing one.
		/// </summary>
		public static global::Microsoft.VisualStudio.Modeling.ElementLink Connect(global::Microsoft.VisualStudio.Modeling.ModelElement source, global::Microsoft.VisualStudio.Modeling.ModelElement target)
		{
			if (source == null) throw new global::System.ArgumentNullException("source");
			if (target == null) throw new global::System.ArgumentNullException("target");
			
			if (CanAcceptSourceAndTarget(source, target))
			{
				if (source is UseCase)
				{
					if (target is UseCase)
					{
						global::dorbevo.Modelling.UseCases.UseCase sourceElement = source as global::dorbevo.Modelling.UseCases.UseCase;
// Only one pairing exists, so this is the single point where an Extend link is built and, if the
// class has a name property, named uniquely.
global::dorbevo.Modelling.UseCases.UseCase targetElement = target as global::dorbevo.Modelling.UseCases.UseCase;global::Microsoft.VisualStudio.Modeling.ElementLink newRelationship = new Extend(sourceElement, targetElement);if (global::Microsoft.VisualStudio.Modeling.DomainClassInfo.HasNameProperty(newRelationship)) { global::Microsoft.VisualStudio.Modeling.DomainClassInfo.SetUniqueName(newRelationship); }return newRelationship;
					}
					
				}
				
			}
			// Thrown when the pair check fails, for example for a duplicate Extend.
			throw new global::System.InvalidOperationException();
		}
	}

	/// <summary>
	/// Include has the same UseCase-only rules as Extend and differs only in the relationship it
	/// checks and creates.
	/// </summary>
	public static class ConnectInclude
	{
		public static bool CanAcceptSource(global::Microsoft.VisualStudio.Modeling.ModelElement candidate)
		{
			// Null or any non-UseCase element is refused.
			if (candidate == null) return false;if (candidate is UseCase) return true;return false;
		}

		public static bool CanAcceptTarget(global::Microsoft.VisualStudio.Modeling.ModelElement candidate)
		{
			if (candidate == null) return false;if (candidate is UseCase) return true;return false;
		}

		public static bool CanAcceptSourceAndTarget(global::Microsoft.VisualStudio.Modeling.ModelElement candidateSource, global::Microsoft.VisualStudio.Modeling.ModelElement candidateTarget)
		{
			if (candidateSource == null)
			{
				if (candidateTarget != null) throw new global::System.ArgumentNullException("candidateSource");
				return false;
			}
			
			bool acceptSource = CanAcceptSource(candidateSource);
			// A target of null returns the source verdict alone; otherwise only the
			// UseCase-to-UseCase branch below can answer true.
			if (!acceptSource || candidateTarget == null) return acceptSource;
			if (candidateSource is UseCase)
			{
				if (candidateTarget is UseCase)
				{
					var sourceElement = candidateSource as UseCase;
// As with Extend, a UseCase may include itself unless an Include already joins the pair.
var targetElement = candidateTarget as UseCase;if (targetElement == null || sourceElement == null || global::dorbevo.Modelling.UseCases.Include.GetLinks(sourceElement, targetElement).Count > 0) return false;else return true;
				}
				
			}
			
			// Reached when the target is not a UseCase.
			return false;
		}

		public static global::Microsoft.VisualStudio.Modeling.ElementLink Connect(global::Microsoft.VisualStudio.Modeling.ModelElement source, global::Microsoft.VisualStudio.Modeling.ModelElement target)
		{
			if (source == null) throw new global::System.ArgumentNullException("source");
			if (target == null) throw new global::System.ArgumentNullException("target");
			
			// Repeats the full check, including the duplicate test, before any link is made.
			if (CanAcceptSourceAndTarget(source, target))
			{
				if (source is UseCase)
				{
					if (target is UseCase)
					{
						global::dorbevo.Modelling.UseCases.UseCase sourceElement = source as global::dorbevo.Modelling.UseCases.UseCase;
// A unique name is assigned only when the Include class has a name property.
global::dorbevo.Modelling.UseCases.UseCase targetElement = target as global::dorbevo.Modelling.UseCases.UseCase;global::Microsoft.VisualStudio.Modeling.ElementLink newRelationship = new Include(sourceElement, targetElement);if (global::Microsoft.VisualStudio.Modeling.DomainClassInfo.HasNameProperty(newRelationship)) { global::Microsoft.VisualStudio.Modeling.DomainClassInfo.SetUniqueName(newRelationship); }return newRelationship;
					}
					
				}
				
			}
			// Thrown for any pair the check refused.
			throw new global::System.InvalidOperationException();
		}
	}

	/// <summary>
	/// CommentSubjects is directional: the source must be a Comment and the target an Actor or a
	/// UseCase, so the source and target rules differ.
	/// </summary>
	public static class ConnectCommentSubjects
	{
		public static bool CanAcceptSource(global::Microsoft.VisualStudio.Modeling.ModelElement candidate)
		{
			// Only a Comment can start this link; Actor and UseCase are refused as sources.
			if (candidate == null) return false;if (candidate is Comment) return true;return false;
		}

		public static bool CanAcceptTarget(global::Microsoft.VisualStudio.Modeling.ModelElement candidate)
		{
			// Targets are Actor or UseCase; a Comment cannot be the target, so comments cannot be
			// linked to one another.
			if (candidate == null) return false;if (candidate is Actor) return true;if (candidate is UseCase) return true;return false;
		}

		public static bool CanAcceptSourceAndTarget(global::Microsoft.VisualStudio.Modeling.ModelElement candidateSource, global::Microsoft.VisualStudio.Modeling.ModelElement candidateTarget)
		{
			if (candidateSource == null)
			{
				if (candidateTarget != null) throw new global::System.ArgumentNullException("candidateSource");
				return false;
			}
			
			bool acceptSource = CanAcceptSource(candidateSource);
			// Examples: (Comment, null) returns true, while (UseCase, Comment) returns false here
			// because the source check fails.
			if (!acceptSource || candidateTarget == null) return acceptSource;
			if (candidateSource is Comment)
			{
				if (candidateTarget is Actor)
				{
					var sourceElement = candidateSource as Comment;
// The same Comment may point at many Actors, but at each Actor only once; an existing
// CommentSubjects link refuses the pair.
var targetElement = candidateTarget as Actor;if (targetElement == null || sourceElement == null || global::dorbevo.Modelling.UseCases.CommentSubjects.GetLinks(sourceElement, targetElement).Count > 0) return false;else return true;
				}
				else if (candidateTarget is UseCase)
				{
					var sourceElement = candidateSource as Comment;
var targetElement = candidateTarget as UseCase;if (targetElement == null || sourceElement == null || global::dorbevo.Modelling.UseCases.CommentSubjects.GetLinks(sourceElement, targetElement).Count > 0) return false;else return true;
				}
				
			}
			
			// Reached for a Comment source with a target that is neither Actor nor UseCase, such
			// as another Comment.
			return false;
		}

		public static global::Microsoft.VisualStudio.Modeling.ElementLink Connect(global::Microsoft.VisualStudio.Modeling.ModelElement source, global::Microsoft.VisualStudio.Modeling.ModelElement target)
		{
			if (source == null) throw new global::System.ArgumentNullException("source");
			if (target == null) throw new global::System.ArgumentNullException("target");
			
			// Running the full check again means a reversed pair, such as (Actor, Comment), fails
			// here and ends in the throw.
			if (CanAcceptSourceAndTarget(source, target))
			{
				if (source is Comment)
				{
					if (target is Actor)
					{
						global::dorbevo.Modelling.UseCases.Comment sourceElement = source as global::dorbevo.Modelling.UseCases.Comment;
// A unique name is set only when the CommentSubjects class has a name property.
global::dorbevo.Modelling.UseCases.Actor targetElement = target as global::dorbevo.Modelling.UseCases.Actor;global::Microsoft.VisualStudio.Modeling.ElementLink newRelationship = new CommentSubjects(sourceElement, targetElement);if (global::Microsoft.VisualStudio.Modeling.DomainClassInfo.HasNameProperty(newRelationship)) { global::Microsoft.VisualStudio.Modeling.DomainClassInfo.SetUniqueName(newRelationship); }return newRelationship;
					}
					else if (target is UseCase)
					{
						global::dorbevo.Modelling.UseCases.Comment sourceElement = source as global::dorbevo.Modelling.UseCases.Comment;
global::dorbevo.Modelling.UseCases.UseCase targetElement = target as global::dorbevo.Modelling.UseCases.UseCase;global::Microsoft.VisualStudio.Modeling.ElementLink newRelationship = new CommentSubjects(sourceElement, targetElement);if (global::Microsoft.VisualStudio.Modeling.DomainClassInfo.HasNameProperty(newRelationship)) { global::Microsoft.VisualStudio.Modeling.DomainClassInfo.SetUniqueName(newRelationship); }return newRelationship;
					}
					
				}
				
			}
			// Thrown whenever the pair check refused the elements.
			throw new global::System.InvalidOperationException();
		}
	}

	#endregion //ConnectBuilderHelpers
}
#pragma warning restore 1591
