/*
 * The constructor turns each image into a row-major vector of gray levels and centres the vectors
 * on their mean. It finds the eigenvectors of their dot-product matrix with Jacobi rotations,
 * builds unit eigen images from them, and stores each training image's coordinates. Recognize
 * centres and projects a new image the same way, then compares Euclidean distances to the stored
 * coordinates. Every image passed in must therefore match the training size.
 */
using System;
using Emgu.CV;
using Emgu.CV.Structure;

namespace FaceRecognitionPCA.PCA
{
    /// <summary>
    /// Eigenface recognizer. Training finds the average image and the eigen images of the training
    /// set, and keeps each training image's projection onto them; Recognize returns the label of
    /// the training image nearest in that eigen space.
    /// </summary>
    public class EigenObjectRecognizer
    {
        private readonly string[] _labels;
        private readonly double _eigenDistanceThreshold;
        private readonly double[] _average;
        private readonly double[][] _eigenImages;
        private readonly double[][] _projections;

        /// <summary>
        /// All images must have the same size; labels[i] names images[i]. termCrit bounds the
        /// eigen images kept: at most max_iter of them (no bound when it is 0), and only those
        /// whose eigenvalue is above epsilon times the largest. A threshold of 0 or less accepts
        /// any distance.
        /// </summary>
        public EigenObjectRecognizer(Image<Gray, byte>[] images, string[] labels, double eigenDistanceThreshold, ref MCvTermCriteria termCrit)
        {
            _labels = labels;
            _eigenDistanceThreshold = eigenDistanceThreshold;
            int n = images.Length;
            double[][] vectors = new double[n][];
            for (int i = 0; i < n; i++)
            {
                vectors[i] = ToVector(images[i]);
            }
            // The vector length comes from the first image. With no images, size and every stored
            // array are empty, and Recognize returns an empty string.
            int size = n > 0 ? vectors[0].Length : 0;

            _average = new double[size];
            foreach (double[] v in vectors)
            {
                for (int p = 0; p < size; p++)
                {
                    // Each term is divided by n as it is added, so _average ends up as the mean.
                    // For pixel values 10 and 30 over two images it gets 5 + 15 = 20.
                    _average[p] += v[p] / n;
                }
            }
            double[][] centred = new double[n][];
            for (int i = 0; i < n; i++)
            {
                centred[i] = Subtract(vectors[i], _average);
            }

            // The eigenvectors of the small n x n matrix of dot products give the eigen images
            // as combinations of the centred training images.
            double[,] gram = new double[n, n];
            for (int i = 0; i < n; i++)
            {
                // The matrix is symmetric, so only the upper triangle is computed and then
                // mirrored.
                for (int j = i; j < n; j++)
                {
                    gram[i, j] = gram[j, i] = Dot(centred[i], centred[j]);
                }
            }
            double[] eigenValues;
            double[,] eigenVectors;
            Jacobi(gram, out eigenValues, out eigenVectors);
            int[] order = new int[n];
            for (int i = 0; i < n; i++)
            {
                order[i] = i;
            }
            // Sorting a copy of the eigenvalues as keys reorders only order, leaving eigenValues
            // indexed as Jacobi returned them. The reverse makes the order descending. For values
            // {2, 7, 0.5}, order sorts to {2, 0, 1} and reverses to {1, 0, 2}.
            Array.Sort((double[])eigenValues.Clone(), order);
            Array.Reverse(order);

            int count = 0;
            double largest = n > 0 ? eigenValues[order[0]] : 0;
            // Counts the leading eigenvalues to keep; because they are sorted, the first one that
            // fails ends the count. With epsilon 0.1 and values 7, 2, 0.5, the cut is 0.7, so two
            // eigen images are kept. The 1e-9 floor drops the near-zero values that centring
            // leaves, since n centred images span at most n - 1 directions.
            while (count < n && (termCrit.max_iter <= 0 || count < termCrit.max_iter)
                && eigenValues[order[count]] > 1e-9 * Math.Max(1, largest)
                && eigenValues[order[count]] > termCrit.epsilon * largest)
            {
                count++;
            }
            _eigenImages = new double[count][];
            for (int k = 0; k < count; k++)
            {
                // Each eigen image is the sum of the centred training images, weighted by the
                // components of one eigenvector of the dot-product matrix. It is then scaled to
                // length 1, so a projection is a plain dot product.
                double[] eigenImage = new double[size];
                for (int i = 0; i < n; i++)
                {
                    double weight = eigenVectors[i, order[k]];
                    for (int p = 0; p < size; p++)
                    {
                        eigenImage[p] += weight * centred[i][p];
                    }
                }
                double norm = Math.Sqrt(Dot(eigenImage, eigenImage));
                for (int p = 0; p < size; p++)
                {
                    eigenImage[p] /= norm;
                }
                _eigenImages[k] = eigenImage;
            }

            _projections = new double[n][];
            for (int i = 0; i < n; i++)
            {
                _projections[i] = Project(centred[i]);
            }
        }

        /// <summary>
        /// The label of the nearest training image, or an empty string when even the nearest is
        /// farther than the eigen distance threshold.
        /// </summary>
        public string Recognize(Image<Gray, byte> image)
        {
            double[] projection = Project(Subtract(ToVector(image), _average));
            int nearest = -1;
            double best = double.MaxValue;
            for (int i = 0; i < _projections.Length; i++)
            {
                double[] difference = Subtract(projection, _projections[i]);
                double distance = Math.Sqrt(Dot(difference, difference));
                // The strict comparison keeps the first of several equally near training images.
                if (distance < best)
                {
                    best = distance;
                    nearest = i;
                }
            }
            // nearest stays -1 only when there are no training projections.
            if (nearest < 0 || (_eigenDistanceThreshold > 0 && best > _eigenDistanceThreshold))
            {
                return string.Empty;
            }
            return _labels[nearest];
        }

        private double[] Project(double[] centred)
        {
            double[] result = new double[_eigenImages.Length];
            for (int k = 0; k < _eigenImages.Length; k++)
            {
                result[k] = Dot(_eigenImages[k], centred);
            }
            return result;
        }

        private static double[] ToVector(Image<Gray, byte> image)
        {
            double[] v = new double[image.Width * image.Height];
            for (int y = 0; y < image.Height; y++)
            {
                for (int x = 0; x < image.Width; x++)
                {
                    // Pixels are stored row by row: in an image 4 pixels wide, x 2 on row 1 lands
                    // at index 6.
                    v[y * image.Width + x] = image[y, x].Values[0];
                }
            }
            return v;
        }

        private static double[] Subtract(double[] a, double[] b)
        {
            double[] r = new double[a.Length];
            for (int i = 0; i < a.Length; i++)
            {
                r[i] = a[i] - b[i];
            }
            return r;
        }

        private static double Dot(double[] a, double[] b)
        {
            double sum = 0;
            for (int i = 0; i < a.Length; i++)
            {
                sum += a[i] * b[i];
            }
            return sum;
        }

        /// <summary>
        /// Eigenvalues and eigenvectors (as columns) of a symmetric matrix by Jacobi rotations.
        /// </summary>
        private static void Jacobi(double[,] matrix, out double[] values, out double[,] vectors)
        {
            int n = matrix.GetLength(0);
            double[,] a = (double[,])matrix.Clone();
            vectors = new double[n, n];
            for (int i = 0; i < n; i++)
            {
                vectors[i, i] = 1;
            }
            // Stops after 100 sweeps even if not converged, returning the diagonal as it stands.
            for (int sweep = 0; sweep < 100; sweep++)
            {
                double off = 0, diagonal = 0;
                for (int p = 0; p < n; p++)
                {
                    diagonal += a[p, p] * a[p, p];
                    for (int q = p + 1; q < n; q++)
                    {
                        off += a[p, q] * a[p, q];
                    }
                }
                // Counts as converged once the off-diagonal squares sum to at most 1e-24 of the
                // diagonal squares. An all-zero matrix meets this at once.
                if (off <= 1e-24 * diagonal)
                {
                    break;
                }
                for (int p = 0; p < n; p++)
                {
                    for (int q = p + 1; q < n; q++)
                    {
                        // There is nothing to zero here, and skipping also avoids dividing by zero
                        // in theta.
                        if (a[p, q] == 0)
                        {
                            continue;
                        }
                        // t is the tangent of the rotation angle that zeroes a[p, q], taking the
                        // root of smaller magnitude; c and s are its cosine and sine. When the two
                        // diagonal entries are equal, theta is 0 and t is 1, a 45-degree turn.
                        double theta = (a[q, q] - a[p, p]) / (2 * a[p, q]);
                        double t = Math.Sign(theta == 0 ? 1 : theta) / (Math.Abs(theta) + Math.Sqrt(theta * theta + 1));
                        double c = 1 / Math.Sqrt(t * t + 1), s = t * c;
                        // These two loops form J^T A J, rotating columns p and q and then rows p
                        // and q, which keeps a symmetric.
                        for (int k = 0; k < n; k++)
                        {
                            double akp = a[k, p], akq = a[k, q];
                            a[k, p] = c * akp - s * akq;
                            a[k, q] = s * akp + c * akq;
                        }
                        for (int k = 0; k < n; k++)
                        {
                            double apk = a[p, k], aqk = a[q, k];
                            a[p, k] = c * apk - s * aqk;
                            a[q, k] = s * apk + c * aqk;
                        }
                        // Applying the same rotations to vectors makes its columns the
                        // eigenvectors, with column i paired with values[i].
                        for (int k = 0; k < n; k++)
                        {
                            double vkp = vectors[k, p], vkq = vectors[k, q];
                            vectors[k, p] = c * vkp - s * vkq;
                            vectors[k, q] = s * vkp + c * vkq;
                        }
                    }
                }
            }
            values = new double[n];
            for (int i = 0; i < n; i++)
            {
                values[i] = a[i, i];
            }
        }
    }
}
