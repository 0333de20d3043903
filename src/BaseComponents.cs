/*
 * Builds the starting component list for phase 1: the layout, the player, the background map,
 * fixed boundaries, spears, slimes, one fixed bat, cyros with their teleport points, stars, and
 * fifty randomly placed bats. Game's constructor adds the returned list to crystalnet's
 * Phase1Components once. That makes the level fixed at startup, and only the random bats differ
 * from one run to the next.
 */
using crystalnet.Abstract;
using ShadowOdyssey.Components;
using ShadowOdyssey.Elements;

namespace ShadowOdyssey
{
  class BaseComponents
  {
    public static Bat[] GetRandomBats(int amount)
    {
      List<Bat> bats = [];
      // An amount of zero or less skips the loop and yields an empty array.
      for (int i = 0; i < amount; i++)
      {
        // Each bat gets a random x in [0, CanvasWidth), a random y in [0, CanvasHeight) and a
        // patrol range of 100 to 499, because Next's upper bound is exclusive. All of them start
        // facing right, and a fresh Random is built for every value.
        bats.Add(new(new Random().Next(0, crystalnet.GameState.GameCamera.CanvasWidth), new Random().Next(0, crystalnet.GameState.GameCamera.CanvasHeight), 100 + new Random().Next(0, 400), crystalnet.Direction.RIGHT));
      }
      return bats.ToArray();
    }

    public static List<BaseComponent> GetPhase1()
    {
      // Player and Projectile collision treat each Boundary as solid. Touching a Spear costs the
      // player 100 health, which from the starting 100 ends the game. A Cyro's first point is its
      // spawn position, and its second argument is the frame count between its appear and hide
      // toggles.
      List<BaseComponent> components = [
        new Layout(),
        new Player(),
        new Map(),
        new crystalnet.Core.Boundary(0, 0, 63, 1929),
        new crystalnet.Core.Boundary(68, 1865, 451, 63),
        new crystalnet.Core.Boundary(524, 0, 113, 1306),
        new crystalnet.Core.Boundary(721, 1863, 456, 66),
        new crystalnet.Core.Boundary(1303, 1698, 359, 64),
        new crystalnet.Core.Boundary(1861, 1587, 358, 64),
        new crystalnet.Core.Boundary(2361, 1384, 357, 64),
        new crystalnet.Core.Boundary(1861, 1151, 358, 63),
        new crystalnet.Core.Boundary(1469, 942, 359, 65),
        new crystalnet.Core.Boundary(533, 1175, 928, 127),
        new crystalnet.Core.Boundary(619, 596, 865, 119),
        new crystalnet.Core.Boundary(628, 0, 7667, 62),
        new crystalnet.Core.Boundary(2252, 484, 358, 65),
        new crystalnet.Core.Boundary(1755, 650, 358, 65),
        new crystalnet.Core.Boundary(2907, 1418, 126, 511),
        new crystalnet.Core.Boundary(3247, 1225, 127, 704),
        new crystalnet.Core.Boundary(3576, 1052, 126, 877),
        new crystalnet.Core.Boundary(4126, 1699, 128, 230),
        new crystalnet.Core.Boundary(4486, 1497, 123, 432),
        new crystalnet.Core.Boundary(4811, 1872, 191, 57),
        new crystalnet.Core.Boundary(5003, 1803, 3292, 126),
        new crystalnet.Core.Boundary(5233, 0, 114, 1220),
        new crystalnet.Core.Boundary(5331, 1089, 840, 128),
        new crystalnet.Core.Boundary(6284, 1269, 358, 62),
        new crystalnet.Core.Boundary(6850, 1496, 356, 64),
        new crystalnet.Core.Boundary(7375, 1628, 359, 66),
        new crystalnet.Core.Boundary(7, 1940, 8295, 85),
        new Spear(547, 1883, 148, 66),
        new Spear(1205, 1885, 3595, 44),
        new Slime(742, 1838, 400, crystalnet.Direction.RIGHT),
        new Slime(1876, 1561, 327, crystalnet.Direction.RIGHT),
        new Slime(646, 1152, 800, crystalnet.Direction.RIGHT),
        new Slime(642, 568, 490, crystalnet.Direction.RIGHT),
        new Slime(1133, 568, 345, crystalnet.Direction.RIGHT),
        new Slime(1472, 918, 349, crystalnet.Direction.RIGHT),
        new Slime(1760, 625, 350, crystalnet.Direction.RIGHT),
        new Slime(2253, 458, 350, crystalnet.Direction.RIGHT),
        new Slime(2361, 1359, 350, crystalnet.Direction.RIGHT),
        new Slime(6853, 1469, 350, crystalnet.Direction.RIGHT),
        new Slime(349, 25, 350, crystalnet.Direction.RIGHT),
        new Slime(5355, 1064, 800, crystalnet.Direction.RIGHT),
        new Bat(80, 1560, 300, crystalnet.Direction.RIGHT),
        new Cyro([(1140, 1425), (640, 1566)], 50),
        new Cyro([(1599, 1403), (2106, 1311), (1641, 1077)], 100),
        new Cyro([(2464, 959), (2017, 806), (1898, 187)], 75),
        new Cyro([(766, 155), (1261, 376), (766, 810), (1002, 986)], 30),
        new Cyro([(2933, 833), (3271, 749), (3611, 656), (4171, 1386), (4524, 1177)], 30),
        new Cyro([(5407, 1466), (5907, 1466), (6407, 1466), (6907, 1185)], 50),
        new Cyro([(6422, 817), (5504, 652), (6987, 1046), (7511, 1191)], 50),
        new Cyro([(8193, 1647), (7964, 1237), (7844, 1441)], 25),
        new Star(1460, 1600),
        new Star(218, 1633),
        new Star(608, 1675),
        new Star(815, 1756),
        new Star(1098, 1483),
        new Star(1457, 1462),
        new Star(2523, 1196),
        new Star(2031, 927),
        new Star(1649, 780),
        new Star(1257, 973),
        new Star(713, 1013),
        new Star(1620, 765),
        new Star(1917, 466),
        new Star(1273, 438),
        new Star(793, 468),
        new Star(2955, 1343),
        new Star(3293, 1134),
        new Star(3623, 986),
        new Star(4074, 1380),
        new Star(4180, 1620),
        new Star(4530, 1415),
        new Star(4896, 1777),
        new Star(7023, 1337),
        new Star(6512, 1134),
        new Star(5409, 950),
        ];

      // The random bats come after the fixed components, and their positions are not checked
      // against the boundaries.
      components.AddRange(GetRandomBats(50));

      return components;
    }
  }
}
