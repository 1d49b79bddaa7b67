/*
 * Scales the EventSystem's pixel drag threshold once at startup by screen DPI against a 235 PPI
 * baseline.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(EventSystem))]
public class AdaptingEventSystemDragThreshold : MonoBehaviour
{
    [SerializeField] private EventSystem m_EventSystem;
    [SerializeField] private int m_baseThreshold = 6;

    // good baseline screen
    private int m_basePPI = 235; // 7" 1920x1200 (Nexus 7 Second Generation) gets a 6;

    void Start()
    {
        // Integer math: 470 dpi gives 6 * 470 / 235 = 12, and anything under 40 dpi truncates to
        // 0.
        int finalPixelThreshold = m_baseThreshold * (int)Screen.dpi / m_basePPI;
        m_EventSystem.pixelDragThreshold = finalPixelThreshold;
    }
}
