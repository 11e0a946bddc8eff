/*
 * Tests the farm map camera, FarmCameraMove, in the "maps" scene by sending touch, wheel and frame
 * commands through Play. A small Lua script stands in the game modules the camera calls and
 * records each call in a log, which Log reads back and empties. T turns a map point into a touch
 * line through Camera.main, so each test can be written in world units. The checks cover taps on
 * buildings and lands, dragging with glide, pinch and wheel zoom within bounds, locks, scripted
 * moves, following, coordinate conversion and the heartbeat.
 */
using System.Globalization;
using FairyGUI;
using LuaFramework;
using LuaInterface;
using UnityEngine;
using Xunit;

namespace Farm.Tests
{
    /// <summary>The farm map camera on FairyGUI input in the "maps" scene.</summary>
    public class CameraTests
    {
        /// <summary>
        /// Each module function appends a tag to log. Setting freeLand through Game.FreeLand
        /// decides both what MainUi.GetChangerSceneId returns and whether LandModel.ChooseMoveLand
        /// reports success (only when it is 1).
        /// </summary>
        private const string Lua = @"
log = {}
pings = 0
local function rec(s) log[#log + 1] = s end
Game = {
  Log = function() local s = table.concat(log, ','); log = {}; return s end,
  GetCb = function() return function() rec('cb') end end,
  Pings = function() return pings end,
  FreeLand = function(v) freeLand = v end,
}
MainUi = { GetChangerSceneId = function() return freeLand end }
FarmBuildolliderCtrl = {
  OnBuildingClick = function(name) rec('click ' .. name) end,
  OnClickNull = function() rec('null') end,
  ClearClickBuildingID = function() rec('clear') end,
}
LandModel = { ChooseMoveLand = function(id) rec('land' .. id) return freeLand == 1 end }
PlayerModel = { C2SPingMsgReq = function() pings = pings + 1 end }
BuildingModel = { C2SBuildingAllDataReq = function() rec('sync') end }
";

        /// <summary>A play in the maps scene after the given frames there.</summary>
        private static Play Maps(int frames)
        {
            Play play = new Play(Lua);
            // One frame lets the start-up finish before the scene switch. The extra frames let the
            // camera settle: isActiveMouse is asserted after 60 frames, and zoom is expected
            // blocked after only 1.
            play.Run("frames 1", "scene maps", "frames " + frames);
            return play;
        }

        private static string Log() => (string)Util.CallMethod("Game", "Log")[0];

        private static FarmCameraMove Cam => FarmCameraMove.m_instance;

        private static float Size => Cam.GetComponent<Camera>().orthographicSize;

        /// <summary>A touch line at a map point, through the main camera (y from the top).</summary>
        private static string T(string phase, float x, float y, int id = 0)
        {
            // Touch lines give y from the top of the screen, while WorldToScreenPoint gives it
            // from the bottom, so y is flipped with Screen.height.
            Vector3 s = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
            return string.Format(CultureInfo.InvariantCulture, "touch {0} {1} {2} {3}", phase, id, s.x, Screen.height - s.y);
        }

        private static void Tap(Play play, float x, float y) => play.Run(T("down", x, y), T("up", x, y));

        private static void Near(Vector3 expected, Vector3 actual, float within = 1e-3f) =>
            Assert.True((expected - actual).magnitude < within, "expected " + expected + " got " + actual);

        private static void Body(string name, float x, float y, float z)
        {
            GameObject go = new GameObject(name);
            go.transform.position = new Vector3(x, y, z);
            // Tap hits are only expected on the CollisionBody layer, so the test body is put there
            // with a 2 by 2 box.
            go.layer = LayerMask.NameToLayer("CollisionBody");
            go.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
        }

        [Fact]
        public void TapsReachBuildingsNothingAndUiAndMovesPickLands()
        {
            using (Play play = Maps(1))
            {
                // By the expected log, (4, 2) hits 1001_house, (-4, 2) hits 1002_mill, and (0, 0)
                // hits nothing, which logs "null".
                Tap(play, 4, 2);
                Tap(play, -4, 2);
                Tap(play, 0, 0);
                // While a touch is over the UI the tap is expected to log nothing.
                Stage.isTouchOnUI = true;
                Tap(play, 4, 2);
                Stage.isTouchOnUI = false;
                // A press and a release at different points are expected to log only "clear", with
                // no click.
                play.Run(T("down", 4, 2), T("up", -4, 2));
                Assert.Equal("click 1001_house,click 1002_mill,null,clear", Log());

                // The nearest by z wins, then the lower by y.
                Body("1003_tree", 4, 2.5f, -1);
                // The tree at z -1 is nearer than the house at z 0 at the same spot. The well's
                // box spans y 0..2, so a tap at y 1.5 picks it as the lower body.
                Body("1004_well", -4, 1, 0);
                Tap(play, 4, 2.5f);
                Tap(play, -4, 1.5f);
                Assert.Equal("click 1003_tree,click 1004_well", Log());
                Body("1005_barn", 7, -3.5f, 0);
                Body("1006_pond", 7, -4, 0);
                // The barn's box spans y -4.5..-2.5 and the pond's -5..-3; both cover -3.6, so the
                // lower pond wins. Then the shed at z -0.5 is nearer than either.
                Tap(play, 7, -3.6f);
                Body("1007_shed", 7, -3.5f, -0.5f);
                Tap(play, 7, -3.6f);
                Assert.Equal("click 1006_pond,click 1007_shed", Log());

                FarmCameraMove.camera_type = FarmCameraType.Camera_Production;
                // The log expects lands 11, 12 and 11 again as the finger returns to (-2, -2), so
                // not every move picks a land.
                play.Run(T("down", -2, -2), T("move", -2, -1.8f), T("move", -1.8f, -2), T("move", 0, -2),
                    T("move", 2, -2), T("move", 4, 2), T("move", -2, -2), T("up", -2, -2));
                Assert.Equal("land11,land12,land11", Log());

                // On the free-land screen each move picks its land, and a picked land keeps the map from gliding.
                Util.CallMethod("Game", "FreeLand", 1);
                play.Run(T("down", -2, -2), T("move", 0, -2), T("move", 0, -1.8f), T("up", 0, -1.8f), "frames 10");
                Assert.Equal("land12,land12", Log());
                Near(new Vector3(0, 0, -10), Cam.transform.position);

                FarmCameraMove.camera_type = FarmCameraType.Camera_MoveGift;
                // In the gift-move mode the camera records the names of the objects under the
                // press, the move and the release.
                play.Run(T("down", -2, -2), T("move", 0, -2));
                Assert.Equal("11_land_1", Cam.touchBenintObjName);
                Assert.Equal("12_land_2", Cam.touchMoveObjName);
                play.Run(T("up", 0, -2));
                Cam.touchEndObjName = "";
                Tap(play, 2, -2);
                Assert.Equal("13_land_0", Cam.touchEndObjName);
                Near(new Vector3(0, 0, -10), Cam.transform.position);
            }
        }

        [Fact]
        public void DragGlidesAndStopsInsideTheMarginsAndPinchAndWheelZoomWithinBounds()
        {
            using (Play play = Maps(60))
            {
                Assert.True(Cam.isActiveMouse);
                Transform t = Cam.transform;
                // Drag speed per pixel is ((size / 3 - 1) * 0.5 * 12.5 + 12.5) * 0.001. At size 5
                // this gives (0.667 * 6.25 + 12.5) * 0.001 ≈ 0.0167.
                float speed = ((5 / 3f - 1) * 0.5f * 12.5f + 12.5f) * 0.001f;
                // Only the second move is expected to count: 40 px left and 20 px down give x ≈ 40
                // * 0.0167 ≈ 0.667 and y ≈ 0.333, with the camera going against the finger.
                play.Run("touch down 0 640 360", "touch move 0 600 380", "touch move 0 560 400");
                Near(new Vector3(40 * speed, 20 * speed, -10), t.position);
                Vector3 dropped = t.position;
                play.Run("touch up 0 560 400", "frames 1");
                // After release the camera must keep gliding the same way. By 60 frames it must
                // have stopped.
                Assert.True(t.position.x > dropped.x && t.position.y > dropped.y);
                play.Run("frames 60");
                Assert.False(Cam.isSwipeAni);
                Vector3 stopped = t.position;
                play.Run("frames 5");
                Near(stopped, t.position);

                // The wheel zooms out to the max; a drag there goes faster, and is kept inside the margins.
                play.Run("wheel 10", "frames 10");
                // Wheel 10 is expected to add 1 to the size, from 5 to 6. Wheel 30 then stops at
                // the upper bound of 8.
                Assert.Equal(6f, Size, 3);
                play.Run("wheel 30", "frames 10");
                Assert.Equal(8f, Size, 3);
                // At size 8 the speed is (1.667 * 6.25 + 12.5) * 0.001 ≈ 0.0229, so a 40 px drag
                // to the right moves the camera about 0.917 to the left.
                float speed8 = ((8 / 3f - 1) * 0.5f * 12.5f + 12.5f) * 0.001f;
                stopped = t.position;
                play.Run("touch down 0 640 360", "touch move 0 680 360", "touch move 0 720 360");
                Near(stopped - new Vector3(40 * speed8, 0, 0), t.position);
                play.Run("touch up 0 720 360", "frames 60");
                Cam.setMoveSpeed("1000");
                play.Run("touch down 0 640 360", "touch move 0 600 320", "touch move 0 200 0");
                // With a 16:9 screen the half width at size 8 is 8 * 16 / 9 ≈ 14.22. So x stops at
                // 20 - 14.22 ≈ 5.78 and y at -12 + 8 = -4, which puts the map's edges at x 20 and
                // y -12.
                Near(new Vector3(20 - 8 * 16 / 9f, -4, -10), t.position);
                play.Run("touch up 0 200 0", "frames 30", "wheel -100", "frames 10");
                Assert.Equal(3f, Size, 3);

                // A pinch may pass the bounds by the margin, then springs back.
                play.Run("touch down 0 540 360", "touch down 1 740 360", "touch move 1 840 360");
                // Spreading the fingers from 200 px to 300 px apart zooms in, yet the size stops
                // at 2.8, which is 0.2 below the lower bound of 3.
                Assert.Equal(2.8f, Size, 3);
                play.Run("touch up 1 840 360", "touch up 0 540 360", "frames 12");
                Assert.Equal(3f, Size, 3);
                play.Run("touch down 0 440 360", "touch down 1 840 360", "touch move 1 540 360");
                // Closing from 400 px to 100 px apart zooms out to 8.4, which is 0.4 over the
                // upper bound of 8. The position is clamped for 8.4 to (20 - 14.93, -12 + 8.4) ≈
                // (5.07, -3.6).
                Assert.Equal(8.4f, Size, 3);
                Near(new Vector3(20 - 8.4f * 16 / 9f, -12 + 8.4f, -10), t.position);
                play.Run("touch up 1 540 360", "touch up 0 440 360", "frames 12");
                Assert.Equal(8f, Size, 3);

                // Within the bounds it glides on and stops.
                Cam.setPinchNumber("1");
                play.Run("touch down 0 540 360", "touch down 1 740 360", "touch move 1 790 360");
                // With the pinch number at 1, spreading from 200 px to 250 px apart takes the size
                // from 8 to 7.5.
                Assert.Equal(7.5f, Size, 3);
                play.Run("touch up 1 790 360", "touch up 0 540 360", "frames 60");
                Assert.False(Cam.isPinchAni);
                Assert.InRange(Size, 3.01f, 7.3f);

                // Fingers lifted without moving leave nothing to glide.
                play.Run("touch down 0 540 360", "touch down 1 740 360", "touch up 1 740 360", "touch up 0 540 360", "frames 1");
                Assert.False(Cam.isPinchAni);
                // The frame rate is expected back at 30 after the zoom gestures.
                Assert.Equal(30, Application.targetFrameRate);
            }
        }

        [Theory]
        [InlineData("guide", false)]
        [InlineData("moving", false)]
        [InlineData("locked", false)]
        [InlineData("early", true)]
        public void LocksStopDragPinchAndWheel(string why, bool drags)
        {
            // After only one frame in the scene, wheel and pinch are still expected to leave the
            // size at 5, but a drag moves the camera. The three lock cases block dragging as well.
            using (Play play = Maps(why == "early" ? 1 : 60))
            {
                if (why == "guide") Cam.is_guide_lockCamera = true;
                if (why == "moving") Cam.mMoving = true;
                if (why == "locked") FarmCameraMove.camera_type = FarmCameraType.Camera_LockScreen;
                play.Run("wheel 20", "frames 10");
                Assert.Equal(5f, Size);
                play.Run("touch down 0 540 360", "touch down 1 740 360", "touch move 1 840 360");
                Assert.Equal(5f, Size);
                play.Run("touch up 1 840 360", "touch up 0 540 360", "frames 10");
                Assert.Equal(5f, Size);
                Assert.Equal(30, Application.targetFrameRate);
                play.Run("touch down 0 640 360", "touch move 0 600 360", "touch move 0 560 360");
                Assert.Equal(drags, Cam.transform.position.x > 0);
                play.Run("touch up 0 560 360", "frames 10");
                Assert.Equal(drags, Cam.transform.position.x > 0);
            }
        }

        [Fact]
        public void MovesGoToPointsFollowJumpResetAndConvert()
        {
            using (Play play = Maps(1))
            {
                Transform t = Cam.transform;
                LuaFunction cb = (LuaFunction)Util.CallMethod("Game", "GetCb")[0];
                // MoveSmooth at speed 5 is expected to still be moving after 20 frames and to
                // reach (3, 2) within 50, calling back the Lua function only at the end.
                Cam.MoveSmooth(new Vector3(3, 2, 0), 5, cb);
                play.Run("frames 20");
                Assert.True(Cam.mMoving);
                Assert.Equal("", Log());
                Assert.InRange(t.position.x, 0.5f, 2.5f);
                play.Run("frames 30");
                Assert.False(Cam.mMoving);
                Assert.Equal("cb", Log());
                Near(new Vector3(3, 2, -10), t.position, 0.1f);
                Vector3 at = t.position;
                // Both calls are expected to call back at once and leave the camera where it
                // stood.
                Cam.MoveSmooth(new Vector3(3.2f, 2, 0), 5, cb);
                Cam.MoveSmooth(Vector3.one, 5, cb);
                Assert.Equal("cb,cb", Log());
                Assert.False(Cam.mMoving);
                Near(at, t.position);

                GameObject cow = new GameObject("cow");
                cow.transform.position = new Vector3(-5, -3, 0);
                // While following, the camera is expected to settle over the cow. Once following
                // is cleared, moving the cow must not pull the camera.
                Cam.setFollowMoveObj(cow.transform, 0.1f, true);
                play.Run("frames 60");
                Near(new Vector3(-5, -3, -10), t.position, 0.05f);
                Cam.setFollowMoveObj(null, 0, false);
                cow.transform.position = new Vector3(5, 3, 0);
                play.Run("frames 10");
                Assert.False(Cam.mMoving);
                Near(new Vector3(-5, -3, -10), t.position, 0.05f);

                Cam.MoveLenSwitch(new Vector3(2, 1, 0));
                Near(new Vector3(1.95f, 1.05f, -10), t.position);
                Cam.MoveLenSwitch(new Vector3(30, 1, 0), false);
                // At size 5 the half width is 5 * 16 / 9 ≈ 8.89, so a target at x 30 is clamped to
                // x 20 - 8.89 ≈ 11.11.
                Vector3 edge = new Vector3(20 - 5 * 16 / 9f, 1, -10);
                Near(edge, t.position);
                Cam.MoveLenSwitch(new Vector3(11, 1.1f, 0), false);
                Cam.MoveLenSwitch(Vector3.one, false);
                Near(edge, t.position);

                Cam.setMyCameraPos();
                Cam.MoveLenSwitch(new Vector3(3, 2, 0), false);
                Near(new Vector3(3, 2, -10), t.position);
                Near(new Vector3(1, -1, 0), Cam.getToCameraPosition(new Vector3(4, 1, 0)));
                Near(Vector3.zero, Cam.getToCameraPosition(Vector3.one));
                // Size 5 over a 720 px high screen gives 72 px per unit. A point 1 right and 1
                // below the camera at (3, 2) lands at (712, 288), 10 units in front of the camera
                // at z -10.
                Near(new Vector3(640 + 72, 360 - 72, 10), FarmCameraMove.getPosionUI(new Vector3(4, 1, 0)));
                // The expected value matches (1, 1) taken as an offset from the screen centre at
                // 72 px per unit.
                Near(new Vector3(640 + 72, 360 + 72, 0), Cam.getToScreenPosition(new Vector3(1, 1, 0)));
                Cam.resetMyCameraPos();
                // resetMyCameraPos is expected to return to the position saved before the move to
                // (3, 2), which is the clamped edge.
                Near(edge, t.position);
                Cam.resetInitCameraPos();
                Near(new Vector3(0, 0, -10), t.position);
            }
        }

        [Fact]
        public void HeartbeatPingsEachSecondAndSynBuildingAsksForBuildings()
        {
            using (Play play = Maps(1))
            {
                // 95 frames are expected to give three heartbeat pings.
                play.Run("frames 95");
                Assert.Equal(3.0, Util.CallMethod("Game", "Pings")[0]);
                Cam.setSynBuilding();
                Assert.Equal("sync", Log());
            }
        }
    }
}
