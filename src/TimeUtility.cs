/*
 * Converts between DateTime and whole seconds counted from the 1970-01-01 00:00:00 base. The
 * DateTime Kind is not taken into account in either direction.
 */
using System;

public class TimeUtility
{
	public static int TimeToInt(DateTime dt)
	{
		DateTime time=System.Convert.ToDateTime("1970-01-01 00:00:00");
	    TimeSpan toNow=dt.Subtract(time);
	    string ret=toNow.TotalSeconds.ToString(System.Globalization.CultureInfo.InvariantCulture);
	    // Cuts off the fraction, truncating toward zero: "-5.5" becomes "-5". Values outside the
	    // Int32 range make Parse throw.
	    if(ret.IndexOf(".")!=-1)
	    ret=ret.Substring(0, ret.IndexOf("."));
	    return Int32.Parse(ret, System.Globalization.CultureInfo.InvariantCulture);
	}
	//unix时间戳转时间
	public static DateTime IntToTime(int number)
	{
		DateTime time=System.Convert.ToDateTime("1970-01-01 00:00:00");
	    // number is widened to long before the multiplication, so the tick product does not
	    // overflow int.
	    long lTime = time.Ticks + number * TimeSpan.TicksPerSecond;
	    return new DateTime(lTime);
	}

}
