// Stands in for Mapsui: conversion between WGS84 longitude/latitude (degrees) and web-mercator metres.
using System;
using Mapsui.Geometries;

namespace Mapsui.Projection
{
    public static class SphericalMercator
    {
        private const double Radius = 6378137;
        private const double DegreesToRadians = Math.PI / 180;

        /// <summary>Point(x, y) in metres from longitude and latitude in degrees.</summary>
        public static Point FromLonLat(double lon, double lat) =>
            new Point(Radius * lon * DegreesToRadians,
                Radius * Math.Log(Math.Tan(Math.PI / 4 + lat * DegreesToRadians / 2)));

        /// <summary>Point(X = longitude, Y = latitude) in degrees from metres.</summary>
        public static Point ToLonLat(double x, double y) =>
            new Point(x / Radius / DegreesToRadians,
                (2 * Math.Atan(Math.Exp(y / Radius)) - Math.PI / 2) / DegreesToRadians);
    }
}
