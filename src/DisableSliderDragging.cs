/*
 * Makes the attached slider non-interactive on start, so players cannot drag or click it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DisableSliderDragging : MonoBehaviour
{
    private Slider slider;
    void Start()
    {
        // 获取Slider组件
        slider = GetComponent<Slider>();

        // 禁用拖动功能
        slider.interactable = false;
    }
}
