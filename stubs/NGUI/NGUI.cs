// Stand-ins for the NGUI widgets that the scripts set: each keeps the value written to it; nothing is
// drawn.
using UnityEngine;

public class UIPanel : MonoBehaviour { }

public class UISprite : MonoBehaviour { public string spriteName; }

public class UIButton : MonoBehaviour { public string normalSprite; }

public class UILabel : MonoBehaviour { public string text; }
