using UnityEngine;

public class gridlayoutScript : MonoBehaviour {
    // Use this for initialization

    void Start () {
        UnityEngine.UI.GridLayoutGroup grid = GetComponent<UnityEngine.UI.GridLayoutGroup>();
        // Scales sizes authored for a 534 by 320 screen; at 1068 by 640 a 100 by 50 cell becomes
        // 200 by 100.
        grid.cellSize = new Vector2(grid.cellSize.x * Screen.width / 534f, grid.cellSize.y * Screen.height / 320f);
        grid.spacing = new Vector2(grid.spacing.x * Screen.width / 534f, grid.spacing.y * Screen.height / 320f);
    }

    // Update is called once per frame
    void Update () {
	
	}
}
