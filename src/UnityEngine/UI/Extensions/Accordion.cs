/*
 * Stores an accordion group's transition style, Instant or Tween, and its duration, 0.3 seconds by
 * default, for other components to read; Unity adds the required vertical layout, size fitter and
 * toggle group with it.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;

namespace UnityEngine.UI.Extensions
{
	[AddComponentMenu("UI/Extensions/Accordion/Accordion Group"), RequireComponent(typeof(VerticalLayoutGroup), typeof(ContentSizeFitter), typeof(ToggleGroup))]
	public class Accordion : MonoBehaviour
	{
		[SerializeField]
		private Transition m_Transition;
		[SerializeField]
		private float m_TransitionDuration = 0.3f;

		/// <summary>
		/// This allows us to select a different type of transition
		/// </summary>
		public Transition transition
		{
			get
			{
				return m_Transition;
			}
			set
			{
				m_Transition = value;
			}
		}

		public float transitionDuration
		{
			get { return m_TransitionDuration; }
			set { m_TransitionDuration = value; }
		}

		public enum Transition
		{
			Instant,
			Tween
		}
	}
}
