/*
 * xUnit tests that feed known poses and gyro rates through the Sensor classes and check the
 * angles, start poses, axes and messages that come back. Poses are built from Euler angles in
 * degrees with Angle_Process.MyEul2Quat, so each expected value can be written as plain degrees.
 * Float results are compared within 0.01, or within 0.1 for CalAngle. xUnit builds a new class
 * instance for each Fact, so the InitStart clusters and RotateAxis history held in fields start
 * empty in every test.
 */
using Sensor;
using UnityEngine;
using Xunit;

namespace Sensor.Tests
{
	public class AngleProcessTests
	{
		private readonly Angle_Process ap = new Angle_Process();

		/// <summary>
		/// Loops over the length of expected, so actual needs at least that many entries or the
		/// indexing throws.
		/// </summary>
		private void AssertAngles(float[] expected, float[] actual)
		{
			for (int i = 0; i < expected.Length; i++)
			{
				Assert.Equal(expected[i], actual[i], 0.01f);
			}
		}

		/// <summary>
		/// Converts both triples in MyEul2Quat's default order, then asks AngleProcessDat for the
		/// pitch, roll and yaw of that action type.
		/// </summary>
		private float[] Angles(float[] start, float[] live, Angle_Process.ActionType type)
		{
			return ap.AngleProcessDat(ap.MyEul2Quat(start[0], start[1], start[2]),
				ap.MyEul2Quat(live[0], live[1], live[2]), type);
		}

		[Fact]
		public void StandFrontAndRearGivesTheForwardTiltAsPitch()
		{
			// The poses differ only in the second angle, by 30, and that tilt is expected as pitch
			// with roll and yaw at 0.
			float[] angles = Angles(new float[] { 90, 0, 0 }, new float[] { 90, 30, 0 }, Angle_Process.ActionType.StandFrontAndRear);

			AssertAngles(new float[] { 30, 0, 0 }, angles);
		}

		[Fact]
		public void OtherActionTypesPickTheirOwnComponents()
		{
			// Lateral: roll is the first angle less the offset of the start's sign, here -90.
			AssertAngles(new float[] { 0, 20, 0 },
				Angles(new float[] { -90, 0, 0 }, new float[] { -70, 0, 0 }, Angle_Process.ActionType.StandLateral));

			// Supine, lying at "zxy" 0, 90, 0: bending 30 about x is the pitch.
			Quaternion lying = ap.MyEul2Quat(0, 90, 0, "zxy");
			AssertAngles(new float[] { 30, 0, 0 },
				ap.AngleProcessDat(lying, ap.MyEul2Quat(30, 90, 0, "zxy"), Angle_Process.ActionType.SupineFrontAndRear));

			// Side, started upside down: the live "zxy" second angle 160 less 180 is the yaw.
			AssertAngles(new float[] { 0, 0, -20 },
				Angles(new float[] { 180, 0, 0 }, new float[] { 180, 20, 0 }, Angle_Process.ActionType.SideLateral));

			// DraftRotation: a start first angle of exactly 0 takes +90, a start "zxy" second angle of 60 takes 90 off.
			AssertAngles(new float[] { -50, 30, 10 },
				Angles(new float[] { 0, 60, 0 }, new float[] { -60, 40, 10 }, Angle_Process.ActionType.DraftRotation));
		}

		[Fact]
		public void TwoSensorAngleDependsOnWhetherTheyLeanTheSameWay()
		{
			Angle_Process.ActionType type = Angle_Process.ActionType.StandFrontAndRear;

			// Both pairs have second angles 30 and 10, but only the first pair's first angles
			// share a sign. The expected 160 is 180 less the difference 20, and the expected 40 is
			// the sum 30 plus 10.
			Assert.Equal(160f, ap.TwoSensorAngleProcessDat(ap.MyEul2Quat(90, 30, 0), ap.MyEul2Quat(90, 10, 0), type), 0.01f);
			Assert.Equal(40f, ap.TwoSensorAngleProcessDat(ap.MyEul2Quat(60, 30, 0), ap.MyEul2Quat(-60, 10, 0), type), 0.01f);

			// Side types give the difference of the two last "zyx" angles.
			Assert.Equal(20f, ap.TwoSensorAngleProcessDat(ap.MyEul2Quat(180, 0, 30), ap.MyEul2Quat(180, 0, 10), Angle_Process.ActionType.SideLateral), 0.01f);
		}

		[Fact]
		public void EulerAnglesSurviveTheRoundTripInBothOrders()
		{
			// The middle angle -35 stays clear of ±90, where Euler angles lose a degree of freedom
			// and the round trip would have no single answer.
			float[] angles = { 20, -35, 50 };

			AssertAngles(angles, ap.MyQuat2Eul(ap.MyEul2Quat(20, -35, 50, "zyx"), "zyx"));
			// The decode order is given in upper case, so the order string is expected to match
			// without regard to case.
			AssertAngles(angles, ap.MyQuat2Eul(ap.MyEul2Quat(20, -35, 50, "zxy"), "ZXY"));
			// The orders differ, and an unknown order is taken as "zyx".
			Assert.NotEqual(ap.MyEul2Quat(20, -35, 50, "zyx"), ap.MyEul2Quat(20, -35, 50, "zxy"));
			Assert.Equal(ap.MyEul2Quat(20, -35, 50, "zyx"), ap.MyEul2Quat(20, -35, 50, "xyz"));
			AssertAngles(angles, ap.MyQuat2Eul(ap.MyEul2Quat(20, -35, 50, "zyx"), "xyz"));

			// At the pole, rounding past unit length gives 90, not NaN.
			Assert.Equal(90f, ap.MyQuat2Eul(new Quaternion { y = 0.707107f, w = 0.707107f })[1], 0.01f);
			// In "zxy" order the pole shows up in the first entry, while in the default order it
			// is the second.
			Assert.Equal(90f, ap.MyQuat2Eul(new Quaternion { x = 0.707107f, w = 0.707107f }, "zxy")[0], 0.01f);
		}
	}

	public class InitStartTests
	{
		private readonly Angle_Process ap = new Angle_Process();
		private readonly InitStart init = new InitStart();

		private float FirstAngle(Quaternion q)
		{
			return ap.MyQuat2Eul(q)[0];
		}

		[Fact]
		public void CloseReadingsMergeAndTheMostSeenClusterWins()
		{
			// The readings 90 and 92 are expected to merge into one cluster whose pose averages to
			// 91, with count 2 in the first of five slots.
			init.InitStartProcess(ap.MyEul2Quat(90, 0, 0));
			Quaternion start = init.InitStartProcess(ap.MyEul2Quat(92, 0, 0));
			Assert.Equal(91f, FirstAngle(start), 0.01f);
			Assert.Equal(new[] { 2, 0, 0, 0, 0 }, init.Data_fre_init);

			Quaternion other = ap.MyEul2Quat(120, 0, 0);
			// 120 opens a second cluster with count 1, and the start stays at 91 because the first
			// cluster still has more readings.
			start = init.InitStartProcess(other);
			Assert.Equal(91f, FirstAngle(start), 0.01f);
			init.InitStartProcess(other);
			start = init.InitStartProcess(other);
			Assert.Equal(new[] { 2, 3, 0, 0, 0 }, init.Data_fre_init);
			// After the third 120 reading, that cluster's count of 3 beats 2, so the start
			// switches to it, and GetMaxFre gives the same pose.
			Assert.Equal(120f, FirstAngle(start), 0.01f);
			Assert.Equal(start, init.GetMaxFre());

			init.ReInit();
			Assert.Equal(new int[5], init.Data_fre_init);
		}

		[Fact]
		public void WhenAllSlotsAreUsedTheLeastSeenClusterIsReplaced()
		{
			// Two readings of 90 and then four angles each at least 30 apart fill all five slots.
			foreach (float a in new float[] { 90, 90, 120, 150, 60, 30 })
			{
				init.InitStartProcess(ap.MyEul2Quat(a, 0, 0));
			}
			Assert.Equal(new[] { 2, 1, 1, 1, 1 }, init.Data_fre_init);

			// A sixth distinct pose overwrites slot 1, the first slot tied at the lowest count,
			// with count 1. The counts therefore look the same, and the start stays at the 90
			// cluster.
			Quaternion start = init.InitStartProcess(ap.MyEul2Quat(0, 0, 0));

			Assert.Equal(new[] { 2, 1, 1, 1, 1 }, init.Data_fre_init);
			Assert.Equal(0f, FirstAngle(init.Data_quat_init[1]), 0.01f);
			Assert.Equal(90f, FirstAngle(start), 0.01f);
		}

		[Fact]
		public void CalAngleIsTheAngleBetweenTwoPoses()
		{
			Assert.Equal(90f, init.CalAngle(ap.MyEul2Quat(90, 0, 0), ap.MyEul2Quat(0, 0, 0)), 0.01f);

			// A pose against itself, and against its negation (the same rotation), is 0, not NaN or 360.
			Quaternion q = ap.MyEul2Quat(10, 20, 90);
			Quaternion negated = new Quaternion { x = -q.x, y = -q.y, z = -q.z, w = -q.w };
			Assert.Equal(0f, init.CalAngle(q, q), 0.1f);
			Assert.Equal(0f, init.CalAngle(q, negated), 0.1f);
		}
	}

	public class RotateAxisTests
	{
		/// <summary>
		/// Each call gets its own copy of rates, so a change made to one sample's array cannot
		/// carry into the next. GetAxis and GetAxisDir are called after every sample, in the same
		/// order Program uses.
		/// </summary>
		private static void Feed(RotateAxis axis, float[] rates, int count)
		{
			for (int i = 0; i < count; i++)
			{
				axis.SetInputData((float[])rates.Clone());
				axis.GetAxis();
				axis.GetAxisDir();
			}
		}

		[Fact]
		public void StillThenASustainedRotationGivesTheAxisAndItsDirection()
		{
			RotateAxis axis = new StandingBalance().m_RotateAxis;

			// Rates of at most 4 degrees per second for 30 samples count as still. The next 20
			// samples, with x at 60, then give axis X in the plus direction.
			Feed(axis, new float[] { 1, -4, 3 }, 30);
			Assert.Equal(Axis.STILL, axis.GetAxis());
			Assert.Equal(AxisDir.NONE, axis.GetAxisDir());

			Feed(axis, new float[] { 60, 2, -3 }, 20);
			Assert.Equal(Axis.X, axis.GetAxis());
			Assert.Equal(AxisDir.X_PLUS, axis.GetAxisDir());
		}

		[Fact]
		public void NegativeRatesGiveTheMinusDirectionAndAnAxisNeedsAStillStart()
		{
			RotateAxis moving = new StandingBalance().m_RotateAxis;
			// Forty samples of strong rotation with no still phase before them give NONE.
			Feed(moving, new float[] { -60, 2, -3 }, 40);
			Assert.Equal(Axis.NONE, moving.GetAxis());

			RotateAxis axis = new StandingBalance().m_RotateAxis;
			Feed(axis, new float[] { 0, 0, 0 }, 30);
			Feed(axis, new float[] { -60, 2, -3 }, 20);
			Assert.Equal(Axis.X, axis.GetAxis());
			Assert.Equal(AxisDir.X_MINUS, axis.GetAxisDir());
		}
	}

	public class ValsatoDebugInDllTests
	{
		[Fact]
		public void ShowMessageGivesTheLatestMessage()
		{
			ValsatoDebugInDll log = new ValsatoDebugInDll();
			// Before any message has been added, ShowMessage returns null.
			Assert.Null(log.ShowMessage());

			log.AddMessage("first");
			log.AddMessage("second");
			Assert.Equal("second", log.ShowMessage());
		}
	}
}
