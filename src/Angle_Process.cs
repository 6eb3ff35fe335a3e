/*
 * Turns orientation quaternions from motion sensors into exercise angles in degrees. MyQuat2Eul
 * splits each quaternion twice, once with the "zyx" formulas and once with the "zxy" formulas.
 * AngleProcessDat then picks and combines elements from the resulting baseline and live arrays
 * according to an ActionType, returning Pitch, Roll and Yaw. TwoSensorAngleProcessDat uses the
 * same splits to give one angle between two sensors. AngleNormalized and AngleNormalized90 fold
 * results back into a half or a quarter turn. The class keeps no state, so its methods can be
 * called in any order.
 */
using UnityEngine;
using System;

namespace Sensor
{
	//计算角度的类
	public class Angle_Process
	{
		/// <summary>
		/// Selects the branch in AngleProcessDat and, in TwoSensorAngleProcessDat, whether the side
		/// formula or the default one applies; most Draft values share a branch with their plain
		/// counterpart.
		/// </summary>
		public enum ActionType
		{
			StandFrontAndRear,
			StandLateral,
			StandRotation,
			SideFrontAndRear,
			SideLateral,
			SideRotation,
			SupineFrontAndRear,
			SupineRotation,
			StandingLumbarJoints,
			SupineLumbarJoints,
			SideLumbarJoints,
			DraftStandFrontAndRear,
			DraftStandLateral,
			DraftStandRotation,
			DraftSupineFrontAndRear,
			DraftSupineRotation,
			DraftSideFrontAndRear,
			DraftSideLateral,
			DraftSideRotation,
			DraftRotation,
            DraftHandstand
		}
		/// <summary>
		/// Returns a new array ordered Pitch, Roll, Yaw. Many outputs are live values measured from
		/// a fixed offset of 0, ±90 or 180, with the baseline supplying the sign of that offset or
		/// the zero point for element-2 differences. Any angle a branch leaves unset is returned as
		/// 0.
		/// </summary>
		public float[] AngleProcessDat(Quaternion QuatDatInit, Quaternion QuatDatRealtime, ActionType type)
		{
			//Pitch Y轴，Roll X轴，Yaw Z轴
			float[] euler = new float[3];
			float[] eulint;
			float[] eulint1;
			float[] eulrealt;
			float[] eulrealt1;
			float Pitch = 0f;
			float Roll = 0f;
			float Yaw = 0f;

			// In a "zyx" array element 1 comes from an arcsine and lies in [-90, 90]; elements 0
			// and 2 come from atan2 and lie in [-180, 180].
			eulint = MyQuat2Eul(QuatDatInit, "zyx");
			eulrealt = MyQuat2Eul(QuatDatRealtime, "zyx");

			// In a "zxy" array the arcsine term is element 0, so eulint1[0] and eulrealt1[0] are
			// the ones bounded by ±90.
			eulint1 = MyQuat2Eul(QuatDatInit, "zxy");
			eulrealt1 = MyQuat2Eul(QuatDatRealtime, "zxy");

			switch (type)
			{
			//躺下  站下
            //前后左右 拔伸
			case ActionType.StandFrontAndRear:
            case ActionType.DraftStandFrontAndRear:
				Yaw = eulrealt[2] - eulint[2];
				Yaw = AngleNormalized(Yaw);

				Pitch = eulrealt[1] - 0;
				Pitch = AngleNormalized(Pitch);

				// Roll comes from zyx element 0 when the zyx arcsine term is smaller in magnitude
				// than the zxy one, unless that zxy term is under 5 degrees; otherwise it comes
				// from zxy element 1. The shift is 90 with the sign of the given value, and a
				// value of exactly 0 removes the shift.
				if (Math.Abs(eulrealt[1]) < Math.Abs(eulrealt1[0]))
				{
					Roll = eulrealt[0] - Math.Sign(eulint[0]) * 90;
					if (Math.Abs(eulrealt1[0]) < 5f)
					{
						Roll = eulrealt1[1] - Math.Sign(eulrealt[1]) * 90;
					}
				}
				else
				{
					Roll = eulrealt1[1] - Math.Sign(eulrealt[1]) * 90;
				}
				Roll = AngleNormalized(Roll);

				// tempPitch can reach ±180, because a value in [-90, 90] is shifted by up to 90,
				// so the widened Pitch below may pass 90.
				float tempPitch = eulrealt1[0] - Math.Sign(eulint[0])*90;

				// Only the magnitude is raised and the sign of Pitch is kept: Pitch 40 with
				// tempPitch -60 becomes 60, and a Pitch of exactly 0 stays 0. Widening is
				// unconditional unless Roll is under 95 and larger than Pitch, in which case it
				// also needs a small zxy term, a zyx term over 5 and Roll over 30.
				if(Math.Abs(Roll)<95f && Math.Abs(Roll)>Math.Abs(Pitch))
				{
					if(Math.Abs(eulrealt1[0])<5f && Math.Abs(eulrealt[1])>5f && Math.Abs(Roll)>30f)
					{
						Pitch = Math.Sign(Pitch) * Math.Max(Math.Abs(tempPitch),Math.Abs(Pitch));
					}
				}
				else
				{
					Pitch = Math.Sign(Pitch) * Math.Max(Math.Abs(tempPitch),Math.Abs(Pitch));
				}

				// Once pitch passes 90, Roll is folded into ±90, and once it passes 80, Yaw is
				// forced to 0 below.
				if (Math.Abs(Pitch) > 90)
				{
					Roll = AngleNormalized90(Roll);
				}
			
				if (Math.Abs(Pitch) > 80)
				{
					Yaw = 0;
				}
				break;
            //站左右 拔伸
            case ActionType.StandLateral:
            case ActionType.DraftStandLateral:
				Roll = eulrealt[0] - Math.Sign(eulint[0]) * 90;
				Roll = AngleNormalized(Roll);

				Pitch = eulrealt[1] - 0;
				Pitch = AngleNormalized(Pitch);
				Pitch = AngleNormalized90(Pitch);

				Yaw = eulrealt[2] - eulint[2];
				Yaw = AngleNormalized(Yaw);

				break;
            //站腰关节位置
            case ActionType.StandingLumbarJoints:
				// The roles are swapped here: the ±90-shifted zyx element 0 becomes Pitch and the
				// zyx arcsine term becomes Roll.
				Pitch = eulrealt[0] - Math.Sign(eulint[0]) * 90;
				Pitch = AngleNormalized(Pitch);

				Roll = eulrealt[1] - 0;
				Roll = AngleNormalized(Roll);
				Roll = AngleNormalized90(Roll);

				Yaw = eulrealt[2] - eulint[2];
				Yaw = AngleNormalized(Yaw);
				break;
			//站左右 旋转
            case ActionType.StandRotation:
            case ActionType.DraftStandRotation:
				Yaw = eulrealt[2] - eulint[2];
				Yaw = AngleNormalized(Yaw);

				Roll = eulrealt[0] - Math.Sign(eulint[0]) * 90;
				Roll = AngleNormalized(Roll);

				// Pitch is left unnormalised, but as an arcsine result it already lies within ±90.
				Pitch = eulrealt[1] - 0;
				break;
            //躺前后 拔伸
            case ActionType.SupineFrontAndRear:
			case ActionType.DraftSupineFrontAndRear:
				// Pitch is the zxy arcsine term, negated whenever live zxy element 1 is negative.
				Pitch = eulrealt1[0] - 0;
				if (eulrealt1[1] < 0)
				{
					Pitch = -Pitch;
				}
				Pitch = AngleNormalized(Pitch);

				// Mirrors the standing selection with the two splits swapped: zxy element 1 is
				// used when the zyx arcsine term is the larger one, unless that term is under 5
				// degrees.
				if (Math.Abs(eulrealt[1]) > Math.Abs(eulrealt1[0]))
				{
					Yaw = eulrealt1[1] - Math.Sign(eulint1[1]) * 90;
					if (Math.Abs(eulrealt[1]) < 5f)
					{
						Yaw = eulrealt[0] - Math.Sign(eulrealt1[0]) * 90;
					}
				}
				else
				{
					Yaw = eulrealt[0] - Math.Sign(eulrealt1[0]) * 90;
				}
				Yaw = AngleNormalized(Yaw);
				Yaw = AngleNormalized90(Yaw);

				// tempRoll plays the part that tempPitch plays in the standing branch and can
				// likewise reach ±180.
				float tempRoll = eulrealt[1] - Math.Sign(eulint1[1]) * 90;

				if(Math.Abs(Yaw)<95f && Math.Abs(Yaw)>Math.Abs(Pitch))
				{
					if(Math.Abs(eulrealt[1])<5f && Math.Abs(Yaw)<80)
					{
						Pitch = Math.Sign(Pitch) * Math.Max(Math.Abs(tempRoll),Math.Abs(Pitch));
					}
				}
				else
				{
					Pitch = Math.Sign(Pitch) * Math.Max(Math.Abs(tempRoll),Math.Abs(Pitch));
				}

				// Only the sign flips here, so a Pitch of 120 comes back as -120 rather than being
				// folded.
				if (Math.Abs(Pitch) > 90)
				{
					Pitch = -Pitch;
				}
				break;
            //躺腰关节位置
            case ActionType.SideLumbarJoints:
				// Only Roll and Yaw are set, so Pitch is returned as 0, and Yaw is the raw zxy
				// arcsine term.
				Roll = eulrealt1[1] - Math.Sign(eulint1[1]) * 90;
				Roll = AngleNormalized(Roll);

				Yaw = eulrealt1[0] - 0;
				break;
            case ActionType.SupineRotation:
            case ActionType.DraftSupineRotation:
				Yaw = eulrealt1[1] - Math.Sign(eulint1[1]) * 90;
				Yaw = AngleNormalized(Yaw);

				Pitch = eulrealt1[0] - 0;
				if (eulrealt1[1] < 0)
				{
					Pitch = -Pitch;
				}
				Pitch = AngleNormalized(Pitch);

				float tempRollRotation = eulrealt[1] - Math.Sign(eulint1[1]) * 90;

				if(Math.Abs(Yaw)<95f && Math.Abs(Yaw)>Math.Abs(Pitch))
				{
					if(Math.Abs(eulrealt[1])<5f && Math.Abs(Yaw)<80)
					{
						Pitch = Math.Sign(Pitch) * Math.Max(Math.Abs(tempRollRotation),Math.Abs(Pitch));
					}
				}
				else
				{
					Pitch = Math.Sign(Pitch) * Math.Max(Math.Abs(tempRollRotation),Math.Abs(Pitch));
				}
				// Beyond 45 of pitch, Yaw keeps its sign but takes its size from zyx element 0's
				// distance to 90: element 0 of 30 with Yaw -20 gives -60.
				if (Math.Abs(Pitch) > 45)
				{
					Yaw = Math.Sign(Yaw) * Math.Abs(eulrealt[0] - 90f);
				}
				Yaw = AngleNormalized(Yaw);
				break;
            case ActionType.SideFrontAndRear:
			case ActionType.DraftSideFrontAndRear:
				Roll = eulrealt[2] - eulint[2];
				Roll = AngleNormalized(Roll);

				Pitch = eulrealt[0] - 0;
				Pitch = AngleNormalized(Pitch);

				// A baseline zxy element 1 beyond ±90 shifts the live value by 180, so 170 becomes
				// -10, while in the other branch 10 stays 10.
				if (Math.Abs(eulint1[1]) > 90)
				{
					Yaw = eulrealt1[1] - 180;
				}
				else
				{
					Yaw = eulrealt1[1] - 0;
				}
				Yaw = AngleNormalized(Yaw);
				break;
            case ActionType.SideLateral:
            case ActionType.DraftSideLateral:
				Roll = eulrealt[2] - eulint[2];
				Roll = AngleNormalized(Roll);

				if (Math.Abs(eulint1[1]) > 90)
				{
					Pitch = eulrealt[0] - 180;
					Yaw = eulrealt1[1] - 180;
				}
				else
				{
					Pitch = eulrealt[0] - 0;
					Yaw = eulrealt1[1] - 0;
				}
				Pitch = AngleNormalized(Pitch);
				Yaw = AngleNormalized(Yaw);
				break;
            case ActionType.SupineLumbarJoints:
				// Pitch here is the change in zyx element 2 from the baseline, and Roll and Yaw
				// use the same 180 test as the side branches.
				Pitch = eulrealt[2] - eulint[2];
				Pitch = AngleNormalized(Pitch);

				if (Math.Abs(eulint1[1]) > 90)
				{
					Roll = eulrealt[0] - 180;
					Yaw = eulrealt1[1] - 180;
				}
				else
				{
					Roll = eulrealt[0] - 0;
					Yaw = eulrealt1[1] - 0;
				}
				Roll = AngleNormalized(Roll);
				Yaw = AngleNormalized(Yaw);
				break;
            case ActionType.SideRotation:
            case ActionType.DraftSideRotation:
				// Yaw is shifted by 180 with the baseline sign. Pitch comes from zyx element 0
				// while the zyx arcsine term is under 45, and otherwise from the zxy arcsine term,
				// which is not shifted in either branch.
				if (Math.Abs(eulint1[1]) > 90)
				{
					Yaw = eulrealt1[1] - Math.Sign(eulint1[1]) * 180;
					if (Math.Abs(eulrealt[1]) < 45f)
					{
						Pitch = eulrealt[0] - 180;
					}
					else
					{
						Pitch = eulrealt1[0] - 0;
					}
				}
				else
				{
					Yaw = eulrealt1[1] - 0;
					if (Math.Abs(eulrealt[1]) < 45f)
					{
						Pitch = eulrealt[0] - 0;
					}
					else {
						Pitch = eulrealt1[0] - 0;
					}
				}
				Yaw = AngleNormalized(Yaw);
				Pitch = AngleNormalized(Pitch);

				Roll = eulrealt[2] - eulint[2];
				Roll = AngleNormalized(Roll);
				break;
            //头部拉伸
            case ActionType.DraftHandstand:
                // Same steps as the standing front-and-rear branch, except that Roll is folded
                // only when Pitch exceeds +90 and Yaw is never zeroed.
                Yaw = eulrealt[2] - eulint[2];
				Yaw = AngleNormalized(Yaw);

				Pitch = eulrealt[1] - 0;
				Pitch = AngleNormalized(Pitch);

				if (Math.Abs(eulrealt[1]) < Math.Abs(eulrealt1[0]))
				{
					Roll = eulrealt[0] - Math.Sign(eulint[0]) * 90;
					if (Math.Abs(eulrealt1[0]) < 5f)
					{
						Roll = eulrealt1[1] - Math.Sign(eulrealt[1]) * 90;
					}
				}
				else
				{
					Roll = eulrealt1[1] - Math.Sign(eulrealt[1]) * 90;
				}
				Roll = AngleNormalized(Roll);

				float tempPitchDH = eulrealt1[0] - Math.Sign(eulint[0])*90;

				if(Math.Abs(Roll)<95f && Math.Abs(Roll)>Math.Abs(Pitch))
				{
					if(Math.Abs(eulrealt1[0])<5f && Math.Abs(eulrealt[1])>5f && Math.Abs(Roll)>30f)
					{
						Pitch = Math.Sign(Pitch) * Math.Max(Math.Abs(tempPitchDH),Math.Abs(Pitch));
					}
				}
				else
				{
					Pitch = Math.Sign(Pitch) * Math.Max(Math.Abs(tempPitchDH),Math.Abs(Pitch));
				}

				if (Pitch > 90)
				{
					Roll = AngleNormalized90(Roll);
				}
                break;
            //躺左右旋
            case ActionType.DraftRotation:
                // A baseline value of exactly 0 takes the else branch and adds 90, unlike the
                // Math.Sign offsets elsewhere, which drop to 0.
                if(eulint[0] > 0)
                {
                    Roll = eulrealt[0] -90;
                }
                else
                {
                    Roll = eulrealt[0] +90;
                }
                Roll = AngleNormalized(Roll);
                Pitch = eulrealt[1] - Math.Sign(eulint1[1]) * 90;
                Pitch = AngleNormalized(Pitch);

                Yaw = eulrealt[2] - eulint[2];
				Yaw = AngleNormalized(Yaw);
                break;
			}
			euler[0] = Pitch;
			euler[1] = Roll;
			euler[2] = Yaw;

			return euler;
		}


		/// <summary>
		/// Applies one wrap of 360 to reach (-180, 180]: 200 becomes -160 and -180 becomes 180.
		/// This covers any difference of two values in [-180, 180], but an input beyond ±540 stays
		/// outside the range.
		/// </summary>
		private float AngleNormalized(float Angle)
		{
			if (Angle > 180)
			{
				Angle -= 360;
			}
			if (Angle <= -180)
			{
				Angle = 360 + Angle;
			}
			return Angle;
		}

		/// <summary>
		/// Folds by a half turn into [-90, 90]: 100 becomes -80 and -100 becomes 80, while exactly
		/// ±90 is kept. Inputs beyond ±270 are not fully folded.
		/// </summary>
		private float AngleNormalized90(float Angle)
		{
			if (Angle > 90)
			{
				Angle -= 180;
			}
			if (Angle < -90)
			{
				Angle = 180 + Angle;
			}
			return Angle;
		}


		/*****************两个Sensor的数据进行处理*****************/
		public float TwoSensorAngleProcessDat(Quaternion QuatDatA, Quaternion QuatDatB, ActionType typeA)
		{
			float[] A;
			float[] a;
			float[] B;
			float[] b;
			float eulA;
			float eulB;
			float DeltEul = 0f;
			// For the side types the result is the wrapped difference of zyx element 2. For every
			// other type it is built from the zyx arcsine terms, with zxy element 0 choosing the
			// formula.
			A = MyQuat2Eul(QuatDatA, "zyx");
			B = MyQuat2Eul(QuatDatB, "zyx");

			a = MyQuat2Eul(QuatDatA, "zxy");
			b = MyQuat2Eul(QuatDatB, "zxy");
		
			switch(typeA)
			{
                case ActionType.SideFrontAndRear:
                case ActionType.SideLateral:
                case ActionType.SideRotation:
                case ActionType.DraftSideFrontAndRear:
                case ActionType.DraftSideLateral:
                case ActionType.DraftSideRotation:
				eulA = A[2];
				eulB = B[2];
				DeltEul = AngleNormalized(eulA - eulB);
				break;
                default:
				eulA = A[1];
				eulB = B[1];
				// When a sensor's zxy arcsine term is under 5 degrees, its zyx arcsine term is
				// replaced by 90 with its own sign, and 0 stays 0.
				if (Math.Abs(a[0]) < 5f)
				{
					eulA = Math.Sign(eulA) * 90;
				}
				if (Math.Abs(b[0]) < 5f)
				{
					eulB = Math.Sign(eulB) * 90;
				}

				// Both branches reduce to 180 minus the absolute difference: eulA 30 and eulB 10
				// give 160, and so do 10 and 30.
				if (a[0] * b[0] > 0 || Math.Abs(a[0]) < 5f || Math.Abs(b[0]) < 5f)
				{
					DeltEul = eulA - eulB;
					if (DeltEul > 0)
						DeltEul = 180 - DeltEul;
					else
						DeltEul = 180 + DeltEul;
				}
				else if (a[0] * b[0] <= 0)
				{
					// Reached only when both zxy arcsine terms are at least 5 with opposite signs;
					// the result is the absolute sum, so 30 and -50 give 20.
					DeltEul = Math.Abs(eulA + eulB);
				}
				break;
			}
				
            return DeltEul;
		}

		/*****************四元数和欧拉角的转化*****************/
		//统一使用 zyx 轴
		public float[] MyQuat2Eul(Quaternion QuatDat, string mytype = "zyx")
		{
			float[] euler = new float[3];
			double x, y, z, w;
			x = QuatDat.x;
			y = QuatDat.y;
			z = QuatDat.z;
			w = QuatDat.w;
			double angle_z, angle_y, angle_x;
			// ToLower on a null mytype throws, and any string other than "zyx" or "zxy" falls back
			// to the "zyx" formulas.
			switch(mytype.ToLower())
			{
                case "zyx":
				angle_z = Math.Atan2(2 * (w * x + y * z), 1 - 2 * (x * x + y * y));
				// Rounding can push the Asin argument past ±1 near the pole, so it is clamped.
				angle_y = Math.Asin(Math.Max(-1, Math.Min(1, 2 * (w * y - z * x))));

				angle_x = Math.Atan2(2 * (w * z + x * y), 1 - 2 * (y * y + z * z));
				break;
                case "zxy":
				// Here the clamped arcsine term becomes element 0, bounded by ±90, and the two
				// atan2 terms fill elements 1 and 2.
				angle_z = Math.Asin(Math.Max(-1, Math.Min(1, 2 * (w * x + z * y))));
				angle_y = Math.Atan2(2 * (w * y - x * z), 1 - 2 * (x * x + y * y));

				angle_x = Math.Atan2(2 * (w * z - x * y), 1 - 2 * (x * x + z * z));
				break;
                default:
				angle_z = Math.Atan2(2 * (w * x + y * z), 1 - 2 * (x * x + y * y));
				angle_y = Math.Asin(Math.Max(-1, Math.Min(1, 2 * (w * y - z * x))));

				angle_x = Math.Atan2(2 * (w * z + x * y), 1 - 2 * (y * y + z * z));
				break;
			}
			euler[0] = (float)(angle_z * 180.0 / Math.PI);
			euler[1] = (float)(angle_y * 180.0 / Math.PI);
			euler[2] = (float)(angle_x * 180.0 / Math.PI);
			return euler;
		}

		/// <summary>
		/// Builds a quaternion from three angles in degrees. "zyx" and unknown strings share one
		/// set of half-angle products, and "zxy" flips the sign of the triple-sine term in w and z.
		/// </summary>
		public Quaternion MyEul2Quat(float x, float y, float z, string mytype = "zyx")
		{
			Quaternion quat = new Quaternion();
			double pitch = x * Math.PI / 180;
			double yaw = y * Math.PI / 180;
			double roll = z * Math.PI / 180;
			double tw, tx, ty, tz;

			switch(mytype.ToLower())
			{
                case "zyx":
				tw = Math.Cos(pitch / 2) * Math.Cos(yaw / 2) * Math.Cos(roll / 2) + Math.Sin(pitch / 2) * Math.Sin(yaw / 2) * Math.Sin(roll / 2);
				tx = Math.Sin(pitch / 2) * Math.Cos(yaw / 2) * Math.Cos(roll / 2) - Math.Cos(pitch / 2) * Math.Sin(yaw / 2) * Math.Sin(roll / 2);
				ty = Math.Cos(pitch / 2) * Math.Sin(yaw / 2) * Math.Cos(roll / 2) + Math.Sin(pitch / 2) * Math.Cos(yaw / 2) * Math.Sin(roll / 2);
				tz = Math.Cos(pitch / 2) * Math.Cos(yaw / 2) * Math.Sin(roll / 2) - Math.Sin(pitch / 2) * Math.Sin(yaw / 2) * Math.Cos(roll / 2);
				break;
                case "zxy":
				tw = Math.Cos(pitch / 2) * Math.Cos(yaw / 2) * Math.Cos(roll / 2) - Math.Sin(pitch / 2) * Math.Sin(yaw / 2) * Math.Sin(roll / 2);
				tx = Math.Sin(pitch / 2) * Math.Cos(yaw / 2) * Math.Cos(roll / 2) - Math.Cos(pitch / 2) * Math.Sin(yaw / 2) * Math.Sin(roll / 2);
				ty = Math.Cos(pitch / 2) * Math.Sin(yaw / 2) * Math.Cos(roll / 2) + Math.Sin(pitch / 2) * Math.Cos(yaw / 2) * Math.Sin(roll / 2);
				tz = Math.Cos(pitch / 2) * Math.Cos(yaw / 2) * Math.Sin(roll / 2) + Math.Sin(pitch / 2) * Math.Sin(yaw / 2) * Math.Cos(roll / 2);
				break;
                default:
				tw = Math.Cos(pitch / 2) * Math.Cos(yaw / 2) * Math.Cos(roll / 2) + Math.Sin(pitch / 2) * Math.Sin(yaw / 2) * Math.Sin(roll / 2);
				tx = Math.Sin(pitch / 2) * Math.Cos(yaw / 2) * Math.Cos(roll / 2) - Math.Cos(pitch / 2) * Math.Sin(yaw / 2) * Math.Sin(roll / 2);
				ty = Math.Cos(pitch / 2) * Math.Sin(yaw / 2) * Math.Cos(roll / 2) + Math.Sin(pitch / 2) * Math.Cos(yaw / 2) * Math.Sin(roll / 2);
				tz = Math.Cos(pitch / 2) * Math.Cos(yaw / 2) * Math.Sin(roll / 2) - Math.Sin(pitch / 2) * Math.Sin(yaw / 2) * Math.Cos(roll / 2);
				break;
			}
	       
			// Components are set one by one on a default Quaternion, and the result is not
			// renormalised after the float casts.
			quat.x = (float)tx;
			quat.y = (float)ty;
			quat.z = (float)tz;
			quat.w = (float)tw;
			return quat;
		}
	}
}
