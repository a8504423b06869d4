using System.Reflection;
using UnityEngine;
using Xunit;

public class PlayerControllerTests
{
    [Fact]
    public void WalksOnTheHorizontalAxisAndTurnsTheCamera()
    {
        Host.Reset();
        var player = new GameObject("Player");
        player.AddComponent<CharacterController>();
        PlayerController controller = player.AddComponent<PlayerController>();
        controller.moveSpeed = 5;
        SmoothPlayerCamera camera = new GameObject("Camera").AddComponent<SmoothPlayerCamera>();
        typeof(SmoothPlayerCamera).GetField("controller", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(camera, controller);
        Input.SetAxis("Horizontal", 1);
        Input.SetAxis("Mouse X", 1.5f);
        for (int frame = 0; frame < 60; frame++)
            Host.RunFrame();
        Assert.Equal(5, player.transform.position.x, 2);
        Assert.Equal(90, camera.transform.rotation.eulerAngles.y, 2);
        Assert.Equal(5, camera.transform.position.x, 2);
    }
}
