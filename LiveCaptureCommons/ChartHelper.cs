/*
 * Adds touch behaviour to an OxyPlot trend chart whose line series carry tags of the form
 * prefix-categoryCode-setting. When a touch starts, each series hit within a density-scaled
 * tolerance gets a larger marker and tracker text of X, Y and the translated category name. When
 * the touch ends, markers are reset and the annotations are rebuilt: a circle at the touched spot,
 * arrows and a limit band for "above" and "below" series, and dotted links to the series point
 * with the smallest X. Category data and names come from Translator.Service, which must be set
 * before any touch.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using LiveCaptureCommons.Domain;
using OxyPlot;
using OxyPlot.Annotations;
using OxyPlot.Axes;
using OxyPlot.Series;

namespace LiveCaptureCommons {
    public static class ChartHelper
    {
        static double DEFAULT_FONT_SIZE = 16;
        /// <summary>
        /// Scaled by displayDensity in the handlers: 8 × 2.0 gives 16 on a density-2 screen, and a
        /// hit series then grows by 1.5 to 24.
        /// </summary>
        static double DEFAULT_MARKER_SIZE = 8;
        static int DEFAULT_DAYS = 30;
        /// <summary>
        /// Minimum horizontal gap, in X-axis data units, between the touch and a series' smallest-X
        /// point before the circle and the limit band are added.
        /// </summary>
        static double DELTA_MAX = 50;
        /// <summary>
        /// Tags are split on this character; part 1 is read as the category code and part 2 as the
        /// setting, so the touch-end handler needs at least two separators.
        /// </summary>
        static char SERIES_TAG_SEPARATOR = '-';
        static string SERIES_TAG_NORMAL = "normal";
        const string SERIES_TAG_ABOVE = "above";
        const string SERIES_TAG_BELOW = "below";

        static bool isTranslatedOrScaled;

        #region "Trend Chart"

        /// <summary>
        /// Registers two handlers on plotModel and then returns; all work happens later when
        /// OxyPlot raises the touch events.
        /// </summary>
        public static void HandleTouch(
            PlotModel plotModel,
            ScreenPoint position,
            float displayDensity = 1.0f,
            Action<DateTime, decimal, MeasurementType> touchHandler = null)
        {

            plotModel.TouchStarted += (sender, e) =>
            {
                // Hit radius in screen pixels: 30 at density 1, 45 at density 1.5.
                var tolerance = (int)(30 * displayDensity);
                var seriesList = plotModel.Series.Select(s => s as LineSeries).ToList();

                // Clears every earlier highlight first, so only series hit by this touch stay
                // enlarged.
                foreach (var series in seriesList)
                {
                    series.TrackerKey = null;
                    series.MarkerSize = DEFAULT_MARKER_SIZE * displayDensity;
                }

                foreach (var series in seriesList)
                {
                    if (series.Points.Count == 0)
                    {
                        continue;
                    }

                    // With interpolation on, the nearest point may lie on a segment between two
                    // stored points.
                    var result = series.GetNearestPoint(e.Position, true);
                    if (result != null)
                    {
                        // A miss goes on to the next series.
                        if (result.Position.DistanceTo(e.Position) > tolerance)
                        {
                            continue;
                        }

                        series.MarkerSize = series.MarkerSize * 1.5f;

                        var categoryTags = series.Tag.ToString().Split(SERIES_TAG_SEPARATOR);
                        var categoryCode = categoryTags[1];
                        var categories = Translator.Service.GetMeasurementCategories();
                        // Single throws unless exactly one category matches the code taken from
                        // the tag.
                        var category = categories.Single(m => m.MeasurementCategoryCode == categoryCode);

                        series.TrackerKey = result.DataPoint.X + "\n" +
                            result.DataPoint.Y + "\n" +
                            Translator.Service.Get(category.MeasurementCategoryCode);
                    }

                }

                // Leaving the event unhandled lets OxyPlot's own touch handling run as well.
                e.Handled = false;
            };

            plotModel.TouchCompleted += (sender, e) =>
            {
                var tolerance = (int)(30 * displayDensity);
                var seriesList = plotModel.Series.Select(s => s as LineSeries).ToList();

                // Collected here and swapped into the model only after every series has been
                // visited.
                var annotations = new Collection<Annotation>();
                // Shared across series, so consecutive series of the same translated category get
                // only one limit band.
                var lastMeasurementTypeName = string.Empty;

                foreach (var series in seriesList)
                {
                    series.TrackerKey = null;
                    series.MarkerSize = DEFAULT_MARKER_SIZE * displayDensity;

                    if (series.Points.Count == 0)
                    {
                        continue;
                    }

                    // Ends as the stored point with the smallest X, found by a linear scan; with X
                    // values 3, 1, 2 it ends at 1.
                    var lastPoint = series.Points.FirstOrDefault();
                    foreach (var p in series.Points)
                    {
                        if (p.X < lastPoint.X)
                        {
                            lastPoint = p;
                        }
                    }

                    var result = series.GetNearestPoint(e.Position, true);
                    if (result != null)
                    {
                        if (result.Position.DistanceTo(e.Position) > tolerance)
                        {
                            continue;
                        }

                        var point = result.DataPoint;
                        // Axes[0] is taken as the X axis and Axes[1] as the Y axis, so the model
                        // needs at least two axes in that order.
                        var xaxis = plotModel.Axes[0];
                        var yaxis = plotModel.Axes[1];

                        // The touch itself, not the matched series point, is converted into data
                        // coordinates for the circle.
                        var xvalue = xaxis.InverseTransform(e.Position.X);
                        var yvalue = yaxis.InverseTransform(e.Position.Y);

                        var currentPoint = new EllipseAnnotation
                        {
                            Fill = OxyColors.Transparent,
                            Height = DEFAULT_MARKER_SIZE,
                            Stroke = OxyColors.Black,
                            StrokeThickness = 1,
                            TextVerticalAlignment = VerticalAlignment.Bottom,
                            Width = DEFAULT_MARKER_SIZE,
                            X = xvalue,
                            Y = yvalue,
                        };
                        currentPoint.Layer = AnnotationLayer.AboveSeries;

                        var categoryTags = series.Tag.ToString().Split(SERIES_TAG_SEPARATOR);
                        var categoryCode = categoryTags[1];
                        var settingTag = categoryTags[2];

                        var categories = Translator.Service.GetMeasurementCategories();
                        var category = categories.Single(m => m.MeasurementCategoryCode == categoryCode);

                        // True only when the nearest point is exactly a stored data point; an
                        // interpolated point between two stored ones gives -1 and takes the orange
                        // branch below.
                        var incremental = series.Points.IndexOf(point) != -1;

                        // Any other setting, such as "normal", leaves the circle transparent with
                        // a black outline and no tooltip.
                        switch (settingTag)
                        {
                            case SERIES_TAG_ABOVE:
                                currentPoint.Text = "↑";
                                currentPoint.TextColor = OxyColors.Black;
                                currentPoint.TextVerticalAlignment = VerticalAlignment.Bottom;

                                currentPoint.ToolTip = result.DataPoint.X + "\n" +
                                    result.DataPoint.Y + "\n" +
                                    Translator.Service.Get(category.MeasurementCategoryCode);

                                currentPoint.Stroke = OxyColors.Transparent;
                                currentPoint.Fill = OxyColor.FromArgb(128, 255, 0, 0);

                                break;

                            case SERIES_TAG_BELOW:
                                currentPoint.Text = "↓";
                                currentPoint.TextColor = OxyColors.Black;
                                currentPoint.TextVerticalAlignment = VerticalAlignment.Top;

                                currentPoint.ToolTip = result.DataPoint.X + "\n" +
                                    result.DataPoint.Y + "\n" +
                                    Translator.Service.Get(category.MeasurementCategoryCode);

                                currentPoint.Stroke = OxyColors.Transparent;
                                currentPoint.Fill = OxyColor.FromArgb(128, 0, 0, 255);

                                break;
                        }

                        if (incremental)
                        {
                            // The square root of a square is the absolute gap: a touch at X 120.4
                            // with lastPoint.X 60.9 truncated to 60 gives 60.4, which exceeds 50.
                            if (Math.Sqrt(Math.Pow(xvalue - (int)lastPoint.X, 2.0)) > DELTA_MAX)
                            {
                                currentPoint.YAxisKey = yaxis.Key;
                                currentPoint.XAxisKey = xaxis.Key;

                                annotations.Add(currentPoint);

                                if (settingTag == SERIES_TAG_ABOVE || settingTag == SERIES_TAG_BELOW)
                                {
                                    var maxColor = OxyColor.FromArgb(128, 255, 0, 0);
                                    var minColor = OxyColor.FromArgb(128, 0, 0, 255);
                                    // Halfway between red and blue, with the colour of each limit
                                    // that is not set turned transparent; with only UpperLimit set
                                    // the result is halfway between red and transparent.
                                    var median = OxyColor.Interpolate(
                                        (string.IsNullOrEmpty(category.UpperLimit) ? OxyColors.Transparent : maxColor),
                                        (string.IsNullOrEmpty(category.LowerLimit) ? OxyColors.Transparent : minColor),
                                        0.5);

                                    // The upper limit wins when both are set; UpperLimit "180"
                                    // with unit code U yields "180 U".
                                    var limitString = (!string.IsNullOrEmpty(category.UpperLimit) ? category.UpperLimit : category.LowerLimit) + " " + category.MeasurementCategoryUnit.MeasurementCategoryUnitCode;

                                    if (lastMeasurementTypeName != Translator.Service.Get(category.MeasurementCategoryCode))
                                    {
                                        // Equal MinimumY and MaximumY give a zero-height band at
                                        // the touched Y; the X bounds keep their defaults.
                                        annotations.Add(new RectangleAnnotation()
                                        {
                                            Text = limitString,
                                            TextColor = OxyColors.Black,
                                            TextRotation = 0,
                                            MinimumY = yvalue,
                                            MaximumY = yvalue,
                                            Stroke = (!string.IsNullOrEmpty(category.UpperLimit) ? maxColor : minColor),
                                            Fill = median,
                                            Layer = AnnotationLayer.BelowSeries,
                                        });
                                    }
                                }
                                // Recorded only when the gap test passed.
                                lastMeasurementTypeName = Translator.Service.Get(category.MeasurementCategoryCode);
                            }

                            // DataPoint compares by value, so no dotted link is drawn when the
                            // matched point is the smallest-X point itself.
                            if (!point.Equals(lastPoint))
                            {
                                annotations.Add(new PolylineAnnotation
                                {
                                    Points =
                                    {
                                        new DataPoint(result.DataPoint.X, result.DataPoint.Y),
                                        new DataPoint(lastPoint.X, lastPoint.Y),
                                    },
                                    LineStyle = LineStyle.Dot,
                                    Color = OxyColors.Black,
                                    Layer = AnnotationLayer.AboveSeries,
                                });
                            }
                        }
                        else
                        {
                            // A thick orange outline marks a touch that matched a spot between
                            // stored points.
                            currentPoint.StrokeThickness = DEFAULT_MARKER_SIZE;
                            currentPoint.Stroke = OxyColors.Orange;
                            currentPoint.TextColor = OxyColors.Orange;

                            currentPoint.ToolTip = result.DataPoint.X + "\n" +
                                result.DataPoint.Y + "\n" +
                                Translator.Service.Get(category.MeasurementCategoryCode);

                            annotations.Add(currentPoint);
                        }

                        lastPoint = point;
                        // Remains null after an incremental hit on a series whose setting is
                        // neither above nor below, because no tooltip was set there.
                        series.TrackerKey = currentPoint.ToolTip;
                    }

                }

                // Clear and re-add replace the previous touch's annotations with the set built in
                // this pass.
                plotModel.Annotations.Clear();
                foreach (var annotation in annotations)
                {
                    plotModel.Annotations.Add(annotation);
                }


                e.Handled = false;
            };

        }

        #endregion
    }

}
