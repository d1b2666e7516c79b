/*
 * A panel with no code of its own; all of its behaviour comes from BasePanel.
 */
using UnityEngine;

public class ShopPanel : BasePanel {
}
