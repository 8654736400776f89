/*
 * Checks FKDFDateTimeConverter's day and minute numbers and its packed times, both by round trips
 * and at the edges around DateTime.MinValue.
 */
using System;
using Xunit;

namespace Cyvetro.Kadry.KDFAppServices.Tests
{
	public class DateTimeConverterTests
	{
		[Fact]
		public void DaysAndMinutesGoThereAndBack()
		{
			var czas = new DateTime(2026, 12, 13, 7, 45, 30);
			int dni = FKDFDateTimeConverter.LiczbaDni(czas);
			// A day number is the count of days since DateTime.MinValue plus 367, and Data turns
			// it back into the date without the time of day.
			Assert.Equal(new DateTime(2026, 12, 13).Subtract(DateTime.MinValue).Days + 367, dni);
			Assert.Equal(czas.Date, FKDFDateTimeConverter.Data(dni));
			// One day and 90 minutes after MinValue gives (1 + 367) * 1440 + 90 = 530010, and Czas
			// turns that back into the same moment.
			Assert.Equal(368 * 1440 + 90, FKDFDateTimeConverter.LiczbaMinut(new DateTime(1, 1, 2, 1, 30, 0)));
			Assert.Equal(new DateTime(1, 1, 2, 1, 30, 0), FKDFDateTimeConverter.Czas(368 * 1440 + 90));
		}

		[Fact]
		public void MinValueIsZeroAndTheAlignmentEdgeReadsBackAsMinValue()
		{
			Assert.Equal(0, FKDFDateTimeConverter.LiczbaDni(DateTime.MinValue));
			Assert.Equal(0, FKDFDateTimeConverter.LiczbaMinut(DateTime.MinValue));
			Assert.Equal(DateTime.MinValue, FKDFDateTimeConverter.Data(0));
			// Numbers up to the 367 offset read back as MinValue, and so does 367 * 1440 + 59
			// minutes.
			Assert.Equal(DateTime.MinValue, FKDFDateTimeConverter.Data(367));
			Assert.Equal(new DateTime(1, 1, 2), FKDFDateTimeConverter.Data(368));
			Assert.Equal(DateTime.MinValue, FKDFDateTimeConverter.Czas(367 * 1440 + 59));
		}

		[Fact]
		public void AmTimeKeepsHoursInTheHighByteAndMinutesInTheLow()
		{
			// (8 << 8) | 30 = 2078 reads as 8:30.
			Assert.Equal(new TimeSpan(8, 30, 0), FKDFDateTimeConverter.GetTimeFromAmTime((short)((8 << 8) | 30)));
			Assert.Equal(TimeSpan.Zero, FKDFDateTimeConverter.GetTimeFromAmTime(0));
		}
	}
}
