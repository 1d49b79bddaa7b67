using UnityEngine;

namespace MaterialUI
{
	/// <summary>
	/// Pages of which only the current one shows; the page stays within the pages.
	/// </summary>
	public class TabView : MonoBehaviour
	{
		public GameObject[] pages;

		public int currentPage { get; private set; }

		public void SetPage (int page)
		{
			SetPage (page, true);
		}

		public void SetPage (int page, bool animate)
		{
			currentPage = Mathf.Clamp (page, 0, pages.Length - 1);
			for (int i = 0; i < pages.Length; i++) {
				pages [i].SetActive (i == currentPage);
			}
		}
	}
}
