// TEMPORARY SKELETON written by the lead so that the build's declaration phase passes while developers work in parallel. The owning developer overwrites or deletes this file.
namespace Accord.Math { public static class Matrix { } }
