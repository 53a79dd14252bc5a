/*
 * Builds the achievement screen. On Start it parents one prefab instance per achievement to the
 * grid, and Update waits until the grid holds that many children before repositioning it once. The
 * close button plays a sound and unloads the scene.
 */
using UnityEngine;

[RequireComponent(typeof(UIRoot))]
[RequireComponent(typeof(UnloadableScene))]
public class AchivementGUI : MonoBehaviour
{
	public UIGrid grid;
	public UIScrollView scrollView;
	public GameObject achivementPrefeb;
	private bool gridRepositioned = false;
	private Achivement[] achievments;

	private void InitAchivements() {
		achievments = Achivement.achivementList;

		int count = 1;
		foreach (Achivement ach in achievments) {
			GameObject achivementItem = Instantiate (achivementPrefeb) as GameObject;
			// A zero-padded index such as "001.Beginner" makes the names sort in list order.
			achivementItem.name = count.ToString().PadLeft (3, '0') + "." + ach.achivementName;

			AchivementContainer container = achivementItem.GetComponent<AchivementContainer> ();
			container.achivement = ach;
			container.UpdateInfo ();

			container.transform.parent = grid.transform;
			grid.AddChild (container.transform);
			achivementItem.GetComponent<UISprite> ().MakePixelPerfect ();

			count++;
		}
	}

	private void Start ()
	{
		InitAchivements ();
	}

	private void Update ()
	{
		if (!gridRepositioned && grid.GetChildList ().size == achievments.Length) {
			print ("reposition grid");
			grid.onReposition += delegate {
				print("scrollview Reset.");
			};
			grid.Reposition ();
			gridRepositioned = true;
		}
	}

	public void OnCloseBtnClicked() {
		AudioController.PlayButtonSound ();
		GetComponent<UnloadableScene>().Unload();
	}
}
