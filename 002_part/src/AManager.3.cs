using UnityEngine;

/// <summary>
/// The result screen, scene loading and the texts the event scenes show.
/// </summary>
public partial class AManager : MonoBehaviour
{
	public string[] AboutUsText = { "", "" };
	public void ResultPopupOpen() { }
	public int setSupportCardOpen() { return -1; }
	public void SceneLoadingImgView() { }
}
