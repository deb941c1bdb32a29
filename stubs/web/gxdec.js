/* Stands in for the GeneXus runtime: placeholder for its client decimal support. */
