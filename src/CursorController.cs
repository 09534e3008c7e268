/*
 * Lets the gamepad's left stick drive the mouse cursor by warping it each frame, at cursorSpeed
 * screen units per second scaled by deltaTime. Nothing happens unless both a gamepad and a mouse
 * exist.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class CursorController : MonoBehaviour
{
    public float cursorSpeed = 5f;

    void Update()
    {
        Gamepad gamepad = InputSystem.GetDevice<Gamepad>();
        if (gamepad == null || Mouse.current == null)
            return;

        // 获取左摇杆的输入值
        Vector2 moveInput = gamepad.leftStick.ReadValue();

        // 计算鼠标的移动量
        Vector2 moveDirection = moveInput * cursorSpeed * Time.deltaTime;

        // 计算新的鼠标位置
        Vector3 newCursorPosition = (Vector3)Mouse.current.position.ReadValue() + new Vector3(moveDirection.x, moveDirection.y, 0);

        // 更新鼠标位置
        Mouse.current.WarpCursorPosition(newCursorPosition);
    }
}
