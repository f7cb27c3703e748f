/*
 * Pairs a point with the absolute date and time it is measured from; both can be set after
 * construction.
 */
namespace Ixtera.GARVEREN.Skins.BRALERIA.Infrastructure
{
    using System;
    using System.Windows;

    public class RelativeDateTimePoint
    {
        public RelativeDateTimePoint(Point point, DateTime absoluteTimeReference)
        {
            this.Point = point;
            this.AbsoluteTimeReference = absoluteTimeReference;
        }

        public Point Point { get; set; }

        public DateTime AbsoluteTimeReference { get; set; }
    }
}
