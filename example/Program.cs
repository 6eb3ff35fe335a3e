// Does a Unity app's part: runs sensor samples from standard input through the library.
// A line is gyro rates x y z (degrees per second), then the orientation quaternion x y z w.
using System;
using System.Globalization;
using System.Linq;
using Sensor;
using UnityEngine;

CultureInfo inv = CultureInfo.InvariantCulture;
Angle_Process.ActionType type = args.Length > 0
	? Enum.Parse<Angle_Process.ActionType>(args[0])
	: Angle_Process.ActionType.StandFrontAndRear;

StandingBalance balance = new StandingBalance();
InitStart initStart = new InitStart();
Angle_Process angleProcess = new Angle_Process();
Quaternion? start = null;

string line;
while ((line = Console.ReadLine()) != null)
{
	if (string.IsNullOrWhiteSpace(line))
	{
		continue;
	}
	float[] v = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(s => float.Parse(s, inv)).ToArray();
	Quaternion live = new Quaternion { x = v[3], y = v[4], z = v[5], w = v[6] };

	balance.m_RotateAxis.SetInputData(new[] { v[0], v[1], v[2] });
	Axis axis = balance.m_RotateAxis.GetAxis();
	AxisDir dir = balance.m_RotateAxis.GetAxisDir();
	if (axis == Axis.STILL)
	{
		start = initStart.InitStartProcess(live);
	}

	if (start == null)
	{
		Console.WriteLine($"{axis} {dir}");
		continue;
	}
	float[] angles = angleProcess.AngleProcessDat(start.Value, live, type);
	float angle = initStart.CalAngle(start.Value, live);
	Console.WriteLine(string.Format(inv, "{0} {1} pitch {2:F1} roll {3:F1} yaw {4:F1} angle {5:F1}",
		axis, dir, angles[0], angles[1], angles[2], angle));
}
