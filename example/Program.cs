using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The host's part: builds the scene, then plays a short drive frame by frame and prints the screen.
Scene.Build();
Screen.SetResolution(2400, 1080, true);
PlayerPrefs.SetInt("1", 1);
Host.Run(1f);
Show("Job list", string.Join(" | ", Scene.jobButtons.Select(b => $"{b._shipmentTitles.text} ${b._costs.text} {(b.clickableTrue ? "open" : "locked")}")));
Show("Logo on a 2400x1080 screen", $"scale {Scene.adaptor.transform.localScale.x:F2}, at {Scene.adaptor.transform.localPosition}");

Scene.ParkInCityStop(4, 8f);
Show("Truck in the city stop at 8 m/s", Panels());
Scene.ParkInCityStop(0, 0.4f);
Show("Truck stopped in the city stop", $"{Panels()}; city {Scene.game._currentCityNo}; truck speed {Scene.play.speed}");

Scene.jobButtons[0].GetComponent<Button>().OnPointerClick(new PointerEventData());
Show("Job chosen", string.Join(", ", Scene.details.Select(t => t.text)) + $"; accepting starts \"{Scene.accept._currentMission._shipMentTitle}\"");
Scene.ui.JobPageToGame();
Show("Back on the road", Panels());

Scene.truck.transform.position = Scene.pickup.transform.position;
Scene.pickup.transform.GetChild(0).gameObject.SendMessage("OnTriggerEnter", Scene.truck.GetComponent<Collider>());
Show("Truck at the pickup", $"trailer on the truck: {string.Join(", ", Scene.play.Trailers.Where(t => t.activeSelf).Select(t => t.name))}; job running: {Scene.play.MissionActive}; pickup shown: {Scene.pickup.gameObject.activeSelf}");

Host.Press("escape");
Host.Frame(0.1f);
Show("Escape", $"{Panels()}; paused: {Time.timeScale == 0f}");
Host.Run(1f);
Scene.ui.SettingsToGarage();
Host.Run(1.5f);
Show("Resume button", $"{Panels()}; paused: {Time.timeScale == 0f}");

Host.Render(Scene.viewCamera);
Show("Driver's camera renders the side mirror", $"mirror camera at {Scene.mirrorCamera.transform.position}, looking {Scene.mirrorCamera.transform.forward}");

static string Panels()
{
    var panels = new[] { Scene.play.JobPanel, Scene.play.PlayPanel, Scene.play.SettingPanel, Scene.play.PausePanel, Scene.ui.ExitMenu[0].gameObject };
    return "open: " + string.Join(", ", panels.Where(p => p.activeInHierarchy).Select(p => p.name));
}

static void Show(string step, string screen)
{
    Console.WriteLine($"== {step}: {screen}");
}
